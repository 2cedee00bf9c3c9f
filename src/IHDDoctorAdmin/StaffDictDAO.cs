/*
 * NHibernate data access for the staff dictionary. Save inserts a StaffDict entity and flushes at
 * once. The two read methods run a caller-built HQL string on the shared session and copy the rows
 * into the data-model types. GetStaffListByJob expects a six-column projection. GetStaffDict
 * expects whole StaffDict entities. So each method relies on the caller's query having the
 * matching shape.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using System.Collections;
using NHibernate;
using NHibernate.Transform;

namespace DataDeal.IHDDoctorAdmin
{
    /// <summary>
    /// 员工字典数据库访问对象
    /// </summary>
    public class StaffDictDAO : BaseDAO
    {
        public StaffDictDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 保存staffdict
        /// </summary>
        /// <param name="item"></param>
        public void Save(StaffDict item)
        {
            // Flush sends the pending insert to the database straight away, so later queries on
            // the same session see the new row.
            session.Save(item);
            session.Flush();
        }

        /// <summary>
        /// 根据医生工种获取员工字典列表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListStaff"></param>
        /// <returns></returns>
        public int GetStaffListByJob(string strHql, ref IHDStaffList clsListStaff)
        {
            int result = 0;
            // The query text comes from the caller unchanged. Any filter values must already be
            // part of strHql.
            IList tempList = session.CreateQuery(strHql).List();
            if (tempList != null)
            {
                // Each row is cast to IList. The query must therefore select several columns, in
                // the order EmpNo, name, input code, job, title, user name. A single-column select
                // returns scalar rows that fail this cast.
                foreach (IList tempSubList in tempList)
                {
                    IHDStaff clsStaff = new IHDStaff();
                    clsStaff.strEmpNO = DataTransactionMethod.GetStrValue(tempSubList[0]);
                    clsStaff.strName = DataTransactionMethod.GetStrValue(tempSubList[1]);
                    clsStaff.strInputCode = DataTransactionMethod.GetStrValue(tempSubList[2]);
                    clsStaff.strJob = DataTransactionMethod.GetStrValue(tempSubList[3]);
                    clsStaff.strTitle = DataTransactionMethod.GetStrValue(tempSubList[4]);
                    clsStaff.strUserName = DataTransactionMethod.GetStrValue(tempSubList[5]);
                    clsListStaff.Add(clsStaff);
                }
                // The list is not cleared first, so the count includes entries already in it. A
                // list holding 2 staff plus 3 returned rows gives 5.
                result = clsListStaff.Count;
            }
            return result;
        }

        /// <summary>
        /// 根据医师编码获取员工信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsStaff"></param>
        /// <returns></returns>
        public int GetStaffDict(string strHql, ref IHDStaff clsStaff)
        {
            int result = 0;
            IList tempList = session.CreateQuery(strHql).List();
            if (tempList != null)
            {
                if (tempList.Count > 0)
                {
                    foreach (object tempSubList in tempList)
                    {

                        // The HQL must select whole StaffDict entities. With a column projection,
                        // the "as" cast yields null and the next line fails.
                        StaffDict clsStaffDict = tempSubList as StaffDict;
                        // Each row overwrites the same clsStaff, so when the query matches several
                        // rows, the last row's values remain.
                        clsStaff.strEmpNO = clsStaffDict.EmpNo;
                        clsStaff.strName = clsStaffDict.Name;
                        clsStaff.strInputCode = clsStaffDict.InputCode;
                        clsStaff.strJob = clsStaffDict.Job;
                        clsStaff.strTitle = clsStaffDict.Title;
                        clsStaff.strUserName = clsStaffDict.UserName;

                    }
                    // Returns 1 when at least one row matched, however many there were, and 0
                    // otherwise.
                    result = 1;
                }
            }
            return result;
        }

    }
}
