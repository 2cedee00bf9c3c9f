/*
 * Runs caller-supplied SQL or HQL strings on the session from BaseDAO and turns the result rows
 * into the data model's patient, transfer and log list types, or into counts. Each row is read by
 * column position, so the SELECT column order in the caller's query must match the indexes each
 * method reads. The list methods add to the list passed by ref and return its final Count. Only
 * the list overload of GetPatAdtLog clears the list first, so the other list methods also count
 * entries that were already there. The count methods return 1 when the query's scalar is positive
 * and 0 otherwise, and they write the scalar, or 0, to nCount.
 */
using System.Collections;

using EMRS.DataModel;
using ModelMapping;

using NHibernate;


namespace DataDeal.IHDADT
{
    public class SearchListDAO : BaseDAO
    {
        public SearchListDAO(ISession session) : base(session) { }

        /// <summary>
        /// 查询入院登记的病人清单
        /// </summary>
        public int SearchAdmitingPatList(string strHql, ref IHDADTPatList clsListADTPat)
        {
            int nResult = 0;
            IList lst = session.CreateSQLQuery(strHql).List();
            IHDADTPat clsADTPat;
            // Each row of a multi-column query arrives as an object array and is read here as an
            // IList by index. Columns 0-4 are the name, patient ID, target department code, ward
            // code and target department name.
            foreach (IList itm in lst)
            {
                clsADTPat = new IHDADTPat();
                clsADTPat.strName = DataTransactionMethod.GetStrValue(itm[0]);
                clsADTPat.strPatientID = DataTransactionMethod.GetStrValue(itm[1]);
                clsADTPat.strDeptTransferredTo = DataTransactionMethod.GetStrValue(itm[2]);
                clsADTPat.strWardCode = DataTransactionMethod.GetStrValue(itm[3]);
                clsADTPat.strDeptNameTransferredTo = DataTransactionMethod.GetStrValue(itm[4]);
                clsListADTPat.Add(clsADTPat);
            }
            // The count includes any entries the caller had already put in the list. For example,
            // 2 existing entries plus 3 query rows returns 5.
            nResult = clsListADTPat.Count;

            return nResult;
        }

        /// <summary>
        /// 查询未接收的转科病人记录用于显示
        /// </summary>
        public int SearchTransferingPatList(string strHql, ref IHDADTPatList clsListADTPat)
        {
            int nResult = 0;
            IList lst = session.CreateSQLQuery(strHql).List();
            IHDADTPat clsADTPat;
            // Eleven columns are expected in the order read below. Indexes 4 and 7 are read as
            // dates and index 10 as an int, so the query must put values of those types in those
            // positions.
            foreach (IList itm in lst)
            {
                clsADTPat = new IHDADTPat();
                clsADTPat.strName = DataTransactionMethod.GetStrValue(itm[0]);
                clsADTPat.strPatientID = DataTransactionMethod.GetStrValue(itm[1]);
                clsADTPat.strDeptTransferredTo = DataTransactionMethod.GetStrValue(itm[2]);
                clsADTPat.strDeptTransferredFrom = DataTransactionMethod.GetStrValue(itm[3]);
                clsADTPat.dtTransferDateTime = DataTransactionMethod.GetDateTimeValue(itm[4]);
                clsADTPat.strDeptNameTransferredFrom = DataTransactionMethod.GetStrValue(itm[5]);
                clsADTPat.strDeptNameTransferredTo = DataTransactionMethod.GetStrValue(itm[6]);
                clsADTPat.dtBirthDate = DataTransactionMethod.GetDateTimeValue(itm[7]);
                clsADTPat.strSex = DataTransactionMethod.GetStrValue(itm[8]);
                clsADTPat.strInpNo = DataTransactionMethod.GetStrValue(itm[9]);
                clsADTPat.nAge = DataTransactionMethod.GetIntValue(itm[10]);
                clsListADTPat.Add(clsADTPat);
            }
            nResult = clsListADTPat.Count;
            return nResult;
        }

        /// <summary>
        /// Maps nine-column rows into IHDPatTransferInfo objects, reading the visit ID at index 6
        /// as an int. It returns the list's total count, including any earlier entries.
        /// </summary>
        public int GetPatTransferInfoList(string strHql, ref IHDPatTransferInfoList clsListPatTransferInfo)
        {
            int nResult = 0;
            IList lst = session.CreateSQLQuery(strHql).List();
            IHDPatTransferInfo clsPatTransferInfo;
            foreach (IList itm in lst)
            {
                clsPatTransferInfo = new IHDPatTransferInfo();
                clsPatTransferInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(itm[0]); //入科时间
                clsPatTransferInfo.strDeptStayed = DataTransactionMethod.GetStrValue(itm[1]);            //入院科室
                clsPatTransferInfo.strDeptTransferedTo = DataTransactionMethod.GetStrValue(itm[2]);        //目标科室
                clsPatTransferInfo.dtDischargeDateTime = DataTransactionMethod.GetDateTimeValue(itm[3]);  //出科时间
                clsPatTransferInfo.strDoctorInCharge = DataTransactionMethod.GetStrValue(itm[4]);          //住院医生
                clsPatTransferInfo.strPatientID = DataTransactionMethod.GetStrValue(itm[5]);               //住院号
                clsPatTransferInfo.nVisitID = DataTransactionMethod.GetIntValue(itm[6]);
                clsPatTransferInfo.strDeptNameStayed = DataTransactionMethod.GetStrValue(itm[7]);
                clsPatTransferInfo.strDeptNameTransferedTo = DataTransactionMethod.GetStrValue(itm[8]);
                clsListPatTransferInfo.Add(clsPatTransferInfo);
            }
            nResult = clsListPatTransferInfo.Count;

            return nResult;
        }

        /// <summary>
        /// 判断是否可以取消转科医嘱
        /// </summary>
        public int IsCanCancelTransOrder(string strHql, ref int nCount)
        {
            int nResult = 0;
            // UniqueResult expects at most one row with one scalar. The scalar is unwrapped with
            // decimal as its type and then narrowed to int.
            var count = session.CreateSQLQuery(strHql).UniqueResult();
            nCount = (int)DataTransactionMethod.TakeUniqueResultTransfer<decimal>(count);
            // A positive count returns 1 and keeps the count. Zero or a negative value returns 0
            // and forces nCount to 0. For example, a result of 3 returns 1 with nCount set to 3.
            if (nCount > 0)
            {
                nResult = 1;
            }
            else
            {
                nCount = 0;
            }
            return nResult;
        }
        /// <summary>
        /// 判断是否可以取消转科单
        /// </summary>
        public int IsCanCancelTransBill(string strHql, ref int nCount)
        {
            int nResult = 0;
            // This is the same test as IsCanCancelTransOrder; only the caller's query makes it
            // about the bill instead of the order.
            var count = session.CreateSQLQuery(strHql).UniqueResult();
            nCount = (int)DataTransactionMethod.TakeUniqueResultTransfer<decimal>(count);
            if (nCount > 0)
            {
                nResult = 1;
            }
            else
            {
                nCount = 0;
            }

            return nResult;
        }

        public int GetPatAdtLog(string strHql, ref IHDPatAdtLogDiagList clsListPatAdtLog)
        {
            // Clearing first makes the returned count equal to this query's rows only, unlike the
            // other list methods.
            clsListPatAdtLog.Clear();
            int nResult = 0;
            IList lst = session.CreateSQLQuery(strHql).List();
            // If the query returns null, the list stays empty and 0 is returned.
            if (lst != null)
            {
                IHDPatAdtLogDiag clsPatAdtLog;
                foreach (IList itm in lst)
                {
                    clsPatAdtLog = new IHDPatAdtLogDiag();
                    // Column 3 holds a single character that is converted to an
                    // IHDEnumPatStatusChg value. The columns are read out of order, so the
                    // indexes, not the field order, must match the query.
                    clsPatAdtLog.eAction = DataTransactionMethod.GetEnumValue<IHDEnumPatStatusChg>(DataTransactionMethod.GetCharValue(itm[3]));
                    clsPatAdtLog.strName = DataTransactionMethod.GetStrValue(itm[0]);
                    clsPatAdtLog.strDiagnosis = DataTransactionMethod.GetStrValue(itm[6]);
                    clsPatAdtLog.nBedNo = DataTransactionMethod.GetIntValue(itm[2]);
                    clsPatAdtLog.strPatientID = DataTransactionMethod.GetStrValue(itm[1]);
                    clsPatAdtLog.strIdentity = DataTransactionMethod.GetStrValue(itm[5]);
                    clsPatAdtLog.dtLogDateTime = DataTransactionMethod.GetDateTimeValue(itm[4]);
                    clsListPatAdtLog.Add(clsPatAdtLog);
                }
                nResult = clsListPatAdtLog.Count;
            }
            return nResult;
        }

        public int GetPatAdtLog(string strHql, ref int nCount)
        {
            int nResult = 0;
            // This overload runs HQL through CreateQuery instead of native SQL. Its scalar is read
            // with long as its type, while the SQL-based counts above use decimal.
            var count = session.CreateQuery(strHql).UniqueResult();
            int nRecNum = (int)DataTransactionMethod.TakeUniqueResultTransfer<long>(count);
            if (nRecNum > 0)
            {
                nCount = System.Convert.ToInt32(nRecNum);
                nResult = 1;
            }
            else
            {
                nCount = 0;
                nResult = 0;
            }

            return nResult;
        }
    }
}
