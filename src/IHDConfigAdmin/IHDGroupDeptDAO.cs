/*
 * Reads and writes staff group data through the BaseDAO session. Load_UserGroupDept folds native
 * SQL rows into one department with a list of groups. The two Load overloads read department pairs
 * and a single employee number from HQL. Delete removes whatever an HQL query selects, and the
 * Save overloads insert StaffVsGroup rows. Every write is flushed inside its call.
 */
using System.Collections.Generic;
using EMRS.DataModel;

using NHibernate;
using ModelMapping;
using System.Collections;
using DataDeal;

namespace DataDeal.IHDConfigAdmin
{
    public class IHDGroupDeptDAO : BaseDAO
    {
        public IHDGroupDeptDAO(ISession session)
            : base(session)
        { 
        }
        //查询用户所属科室及分组信息
        public int Load_UserGroupDept(string strSql, ref IHDGroupDeptInfo clsGroupDeptInfo)
        {
            int nResult = 0;
            // Each row must have six columns in this order: department code, department name,
            // group code, group name, ward code, ward name.
            IList lstRet = session.CreateSQLQuery(strSql).List();
            clsGroupDeptInfo = new IHDGroupDeptInfo();
            foreach (IList clsTemp in lstRet)
            {
                string strDeptCode = DataTransactionMethod.GetStrValue(clsTemp[0]);
                string strDeptName = DataTransactionMethod.GetStrValue(clsTemp[1]);
                string strGroupCode = DataTransactionMethod.GetStrValue(clsTemp[2]);
                string strGroupName = DataTransactionMethod.GetStrValue(clsTemp[3]);
                string strWardCode = DataTransactionMethod.GetStrValue(clsTemp[4]);
                string strWardName = DataTransactionMethod.GetStrValue(clsTemp[5]);

                // The department fields are overwritten on every row. If rows cover two
                // departments, the object keeps the last row's department while the groups from
                // all rows are collected.
                clsGroupDeptInfo.strDeptCode = strDeptCode;
                clsGroupDeptInfo.strDeptName = strDeptName;
                IHDGroupInfo clsGroup = new IHDGroupInfo();
                clsGroup.strGroupCode = strGroupCode;
                clsGroup.strWardCode = strWardCode;
                clsGroup.strWardName = strWardName;
                clsGroup.strGroupName = strGroupName;
                clsGroupDeptInfo.clsListGroupInfo.Add(clsGroup);
                // The result is 1 once any row is read and 0 for an empty result; it is not a row
                // count.
                nResult = 1;//有找到用户组信息
            }

            return nResult;
        }

        //查询科室代码和科室名称
        public int Load(string strHql, ref IHDGroupDeptInfoList clsListGroupDeptInfo)
        {
            int nResult = 0;

            IList lstRet = session.CreateQuery(strHql).List();
            clsListGroupDeptInfo = new IHDGroupDeptInfoList();
            foreach (IList clsTemp in lstRet)
            {
                // as yields null for a column that is not a string instead of throwing.
                string strDeptCode = clsTemp[0] as string;
                string strDeptName = clsTemp[1] as string;
                IHDGroupDeptInfo clsGroupDeptInfo = new IHDGroupDeptInfo();
                clsGroupDeptInfo.strDeptCode = strDeptCode;
                clsGroupDeptInfo.strDeptName = strDeptName;
                clsListGroupDeptInfo.Add(clsGroupDeptInfo);
            }
            nResult = clsListGroupDeptInfo.Count;

            return nResult;
        }

        //根据查询语句删除数据
        public int Delete(string strHql)
        {
            int nResult = 0;
            // ISession.Delete(string) loads the objects the HQL selects, deletes them and returns
            // how many there were.
            nResult = session.Delete(strHql);
            this.session.Flush();

            return nResult;
        }

        public int Load(string strHql, ref string strEmpNo)
        {
            int nResult = 0;
            // strEmpNo is cleared first, so an empty result leaves an empty string rather than the
            // caller's old value.
            strEmpNo = string.Empty;

            IList lstRet = session.CreateQuery(strHql).List();
            if (lstRet != null && lstRet.Count > 0)
            {
                // Only the first result is used. A value that is not a string gives null, with
                // nResult still 1.
                strEmpNo = lstRet[0] as string; nResult = 1;
            }

            return nResult;
        }

        public int Save(IList<StaffVsGroup> lstStaffVsGroup)
        {
            // Null and empty lists both return 0, and nothing is saved.
            if (lstStaffVsGroup == null || lstStaffVsGroup.Count == 0)
            {
                return 0;
            }

            foreach (StaffVsGroup clsStaffVsGroup in lstStaffVsGroup)
            {
                this.session.Save(clsStaffVsGroup);
                // Flushing inside the loop writes each row as it goes, so rows saved before a
                // failing one have already been sent to the database.
                this.session.Flush();
            }
            return lstStaffVsGroup.Count;
        }

        public void Save(StaffVsGroup clsStaffVsGroup)
        {
            this.session.Save(clsStaffVsGroup);
            this.session.Flush();
        }
    }
}
