/*
 * Runs caller-supplied HQL projections through the NHibernate session and copies each row into one
 * of three list types: department code and name, department-to-ward pairs, or grouped departments.
 * Each overload reads a row as a positional IList, so the query must select columns in the order
 * that overload reads them. Every overload empties the target list, fills it, and returns its
 * final count. They differ in when the clear happens and in whether a null list is accepted.
 */
using System.Collections.Generic;
using System.Collections;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDDoctorAdmin
{
    /// <summary>
    /// HIS_5.3.5 
    /// 2014-4-1
    /// 科室信息表
    /// </summary>
    public class IHDDeptInfoDAO : BaseDAO
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public IHDDeptInfoDAO(ISession session)
            : base(session) { }

        #region IIHDDeptInfoDAO 成员

        /// <summary>
        /// 加载对象
        /// </summary>
        /// <param name="strHql">hql语句</param>
        /// <param name="clsListDeptInfo">科室信息</param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDDeptInfoList clsListDeptInfo)
        {
          
            int nCount = 0;
           
            // The query runs before the list is cleared, so if it throws, the caller's entries are
            // kept. The list must be non-null, because Clear is called on it directly.
            IList list = session.CreateQuery(strHql).List();
            clsListDeptInfo.Clear();
            if (list == null)
                return nCount;
            // Column 0 must be the department code and column 1 its name. Two returned rows give
            // two entries and a count of 2.
            foreach (IList objInfo in list)
            {
                IHDDeptInfo objDeptInfo = new IHDDeptInfo();
                objDeptInfo.strDeptCode = DataTransactionMethod.GetStrValue(objInfo[0]);
                objDeptInfo.strDeptName = DataTransactionMethod.GetStrValue(objInfo[1]);

                clsListDeptInfo.Add(objDeptInfo);
            }
            nCount = clsListDeptInfo.Count;
            return nCount;
        }

        public int Load(string strHql, ref IHDDeptVsWardList clsListDeptVsWard)
        {
            int nCount = 0;

            // Unlike the other overloads, a null list is replaced with a new one, which reaches
            // the caller through ref.
            if (clsListDeptVsWard == null)
                clsListDeptVsWard = new IHDDeptVsWardList();
            clsListDeptVsWard.Clear();
            IList list = session.CreateQuery(strHql).List();
            if (list == null)
                return nCount;
            // Columns are read as 0 department code, 1 department name, 2 ward code, 3 ward name.
            // A department with three wards yields three entries.
            foreach (IList objInfo in list)
            {
                IHDDeptVsWard deptinfo = new IHDDeptVsWard();
                deptinfo.DeptCode = DataTransactionMethod.GetStrValue(objInfo[0]);
                deptinfo.DeptName = DataTransactionMethod.GetStrValue(objInfo[1]);
                deptinfo.WardCode = DataTransactionMethod.GetStrValue(objInfo[2]);
                deptinfo.WardName = DataTransactionMethod.GetStrValue(objInfo[3]);
                clsListDeptVsWard.Add(deptinfo);
            }
            nCount = clsListDeptVsWard.Count;
            return nCount;
        }


        /// <summary>
        /// 查询科室分组表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsGroupDeptInfoList"></param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDGroupDeptInfoList clsGroupDeptInfoList)
        {
            int nCount = 0;
            // Here the list is cleared before the query runs, so a failing query leaves it empty.
            clsGroupDeptInfoList.Clear();
            IList list = session.CreateQuery(strHql).List();
            if (list == null)
                return nCount;
            foreach (IList pO in list)
            {
                IHDGroupDeptInfo Grouppatinfo = new IHDGroupDeptInfo();
                Grouppatinfo.strDeptCode = DataTransactionMethod.GetStrValue(pO[0]);
                Grouppatinfo.strDeptName = DataTransactionMethod.GetStrValue(pO[1]);          
                clsGroupDeptInfoList.Add(Grouppatinfo);
            }
            nCount = clsGroupDeptInfoList.Count;
            return nCount;
        }


        #endregion
    }
}
