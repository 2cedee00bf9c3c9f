/*
 * Reads and writes patient ADT log rows through the NHibernate session inherited from BaseDAO, and
 * the caller supplies every query text. Writes merge or delete an entity and flush at once, so
 * changes reach the database before the method returns. Reads run the HQL, cast each row to
 * AdtLog, and copy key and department fields into the caller's IHDPatAdtLog objects through
 * DataTransactionMethod converters, returning 1 or 0 or a list count. Two scalar helpers read a
 * single count or day value and turn any non-positive result into 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;
using NHibernate.AdoNet;

namespace DataDeal.IHDADT
{
    public class AdtLogDAO : BaseDAO
    {
        public AdtLogDAO(ISession session) : base(session) { }

        public void InsertPatAdtLog(AdtLog entity)
        {
            // Merge copies the entity's state onto the instance the session tracks, loading or
            // creating it, so a detached entity with an existing key updates that row; Flush then
            // sends the insert or update right away.
            session.Merge(entity);
            session.Flush();
        }

        public void DeletePatAdtLog(string strHql)
        {
            // This overload treats the string as an HQL query and deletes every object it returns,
            // so a query that matches nothing deletes nothing and a broad one deletes many rows.
            session.Delete(strHql);
            session.Flush();
        }

        public void DeletePatAdtLog(AdtLog entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        public AdtLog GetPatAdtLog(string strHql)
        {
            // All matching rows are loaded, but only the first in the query's own order is
            // returned; null is returned when nothing matches.
            var list = session.CreateQuery(strHql).List();
            var aclPatients = list.Cast<AdtLog>().ToList(); 
            if (aclPatients != null && aclPatients.Count > 0)
                return aclPatients[0];
            else
                return null;
        }


        /// <summary>
        /// 搜索住院状态记录
        /// </summary>
        /// <returns>1：成功；0：没有记录</returns>
        public int SearchPatAdtLog(string strHql, ref IHDPatAdtLog clsPatAdtLog)
        {
            IList lstClsADT = session.CreateQuery(strHql).List();
            List<AdtLog> aclPatients = lstClsADT.Cast<AdtLog>().ToList(); 

            // The caller's object is filled in place, so it must already exist; when no row
            // matches it is left untouched and 0 is returned.
            if (aclPatients == null || aclPatients.Count <= 0)
            {
                return 0;
            }
            else
            {
                // Only the first row is copied; the key fields come from the composite Id, while
                // DeptCode sits on the entity itself.
                clsPatAdtLog.dtLogDateTime = aclPatients[0].Id.LogDateTime;

                // The stored action is converted to a char first and then mapped to an
                // IHDEnumPatStatusChg member.
                clsPatAdtLog.eAction =
                    DataTransactionMethod.GetEnumValue<IHDEnumPatStatusChg>(
                    DataTransactionMethod.GetCharValue(aclPatients[0].Id.Action));

                clsPatAdtLog.nVisitID = DataTransactionMethod.GetIntValue(
                    aclPatients[0].Id.VisitId);
                clsPatAdtLog.strDeptCode =
                    DataTransactionMethod.GetStrValue(aclPatients[0].DeptCode);
                clsPatAdtLog.strPatientID =
                    DataTransactionMethod.GetStrValue(aclPatients[0].Id.PatientId);
                clsPatAdtLog.strWardCode =
                    DataTransactionMethod.GetStrValue(aclPatients[0].Id.WardCode);

                return 1;
            }
        }

        public int GetPatAdtLog(string strHql, ref IHDPatAdtLogList clsListPatAdtLog)
        {
            int nCount = 0;

            IList lstClsADT = session.CreateQuery(strHql).List();
            List<AdtLog> aclPatients = lstClsADT.Cast<AdtLog>().ToList(); 
            // With no match 0 is returned, even if the caller's list already holds entries.
            if (aclPatients == null || aclPatients.Count <= 0)
            {
                return 0;
            }
            else
            {
                // Records are appended without clearing the caller's list first.
                foreach (AdtLog ClsAdt in aclPatients)
                {
                    IHDPatAdtLog newClsPatAdtLog = new IHDPatAdtLog();

                    newClsPatAdtLog.dtLogDateTime = ClsAdt.Id.LogDateTime;
                    newClsPatAdtLog.eAction =
                        DataTransactionMethod.GetEnumValue<IHDEnumPatStatusChg>(
                        DataTransactionMethod.GetCharValue(ClsAdt.Id.Action));
                    newClsPatAdtLog.nVisitID = DataTransactionMethod.GetIntValue(ClsAdt.Id.VisitId);
                    newClsPatAdtLog.strDeptCode = DataTransactionMethod.GetStrValue(ClsAdt.DeptCode);
                    newClsPatAdtLog.strPatientID = DataTransactionMethod.GetStrValue(ClsAdt.Id.PatientId);
                    newClsPatAdtLog.strWardCode = DataTransactionMethod.GetStrValue(ClsAdt.Id.WardCode);

                    clsListPatAdtLog.Add(newClsPatAdtLog);
                }

                // The count covers the whole list, including entries added before the call: a list
                // holding 2 entries plus 3 matches returns 5.
                nCount = clsListPatAdtLog.Count;
                return nCount;
            }
        }

        /// <summary>
        /// Builds the smaller IHDPatAdtLogDiag record, with only action, patient ID and log time,
        /// and counts the list the same way as GetPatAdtLog.
        /// </summary>
        public int SearchInAdtLog(string strHql, ref IHDPatAdtLogDiagList clsListPatAdtLog)
        {
            int nCount = 0;

            IList lstClsPatAdt = session.CreateQuery(strHql).List();
            List<AdtLog> aclPatients = lstClsPatAdt.Cast<AdtLog>().ToList(); 
            
            if (aclPatients == null || aclPatients.Count <= 0)
            {
                return 0;
            }
            else
            {
                foreach (AdtLog ClsAdt in aclPatients)
                {
                    IHDPatAdtLogDiag newClsPatAdtLog = new IHDPatAdtLogDiag();

                    newClsPatAdtLog.eAction =
                        DataTransactionMethod.GetEnumValue<IHDEnumPatStatusChg>(
                        DataTransactionMethod.GetCharValue(ClsAdt.Id.Action));
                    newClsPatAdtLog.strPatientID = DataTransactionMethod.
                        GetStrValue(ClsAdt.Id.PatientId);
                    // Here the log time passes through GetDateTimeValue, whereas the two methods
                    // above assign it directly.
                    newClsPatAdtLog.dtLogDateTime = DataTransactionMethod.
                        GetDateTimeValue(ClsAdt.Id.LogDateTime);

                    clsListPatAdtLog.Add(newClsPatAdtLog);
                }

                nCount = clsListPatAdtLog.Count;
                return nCount;
            }
        }

        /// <summary>
        /// 获取某病人住院次数
        /// </summary>
        public int GetPatAdtLogCount(string strHql)
        {
            int ret = 0;
            // The HQL should yield one scalar, such as a count, which NHibernate returns as a
            // long; the value is narrowed to int below.
            object o = session.CreateQuery(strHql).UniqueResult();
            int nCount = (int)DataTransactionMethod.TakeUniqueResultTransfer<long>(o);
            // A result of zero or less leaves the return value at 0.
            if (nCount>0){
                ret = Convert.ToInt32(nCount);
            }
            return ret;
        }

        public int GetPatAdtLogDays(string strSQL)
        {
            int ret = 0;
            // The native SQL query is used through its IQuery interface, and its single value is
            // read as a double number of days.
            object o = ((NHibernate.IQuery)session.CreateSQLQuery(strSQL)).UniqueResult();
            double nDays = DataTransactionMethod.TakeUniqueResultTransfer<double>(o);
            if (nDays > 0)
            {
                // Math.Round uses banker's rounding by default, so 2.5 days gives 2 and 3.5 gives
                // 4; a result of zero or less stays 0.
                ret = Convert.ToInt32(Math.Round(nDays));
            }
            return ret;
        }
    }
}
