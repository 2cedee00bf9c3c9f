/*
 * Reads and writes the links between staff members and their groups and departments. It builds
 * query strings with user input quoted inline and hands them to an IHDGroupDeptDAO. Each public
 * method checks its arguments with the validator set through SetValidate, which must happen before
 * any call. Any failure inside the query or save steps is logged through CIHDDBBase.AddLog and
 * rethrown wrapped in CIHDDBException, so callers see one exception type.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 智能病历病历组护士组部门关系数据操作类
    /// </summary>
    public class IHDGroupDeptRules : CIHDDBBase, IValidatenable<IHDGroupDeptValidate>
    {
        /// <summary>
        /// Supplied by the constructor. It performs all loading, deleting and saving for this
        /// class.
        /// </summary>
        private IHDGroupDeptDAO clsDAO;

        /// <summary>
        /// Remains null until SetValidate is called, and every public method uses it first.
        /// </summary>
        private IHDGroupDeptValidate clsValidate;

        public IHDGroupDeptRules(IHDGroupDeptDAO clsDAO) 
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(IHDGroupDeptValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// 功能：获取用户组部门信息
        /// </summary>
        /// <param name="strUserName">参数[IN]：用户名</param>
        /// <param name="strGroupClass">参数[IN]: 组类型编码</param>
        /// <param name="clsGroupDeptInfo">参数[OUT]：组部门信息</param>
        /// <returns>大于等于0：成功；<0：失败。</returns>
        public int GetUserGroupDeptInfo(string strUserName, string strGroupClass,ref IHDGroupDeptInfo clsGroupDeptInfo)
        {
            if (clsValidate.NullValueOfValidate(strUserName)) throw new CIHDDBInvalidParamExp("strUserName");
            if (clsValidate.NullValueOfValidate(strGroupClass)) throw new CIHDDBInvalidParamExp("strGroupClass");
            if (clsValidate.NullValueOfValidate(clsGroupDeptInfo)) throw new CIHDDBInvalidParamExp("clsGroupDeptInfo");

            int nResult = 0;
            try
            {
                // The numbered placeholders are filled in argument order below. The (+) markers
                // are Oracle outer-join syntax, so a group with no DEPT_VS_WARD row, or a ward
                // with no DEPT_DICT name, still returns with empty ward columns.
                string strHQL = "select {0},{1},{2},{3},{4},{5} from {6},{7},{8},{9},{10},{11} where {12}={13} and {14}={15} and {16}={17} and {18}={19}(+) and {20}={21}(+) and upper({22})='{23}' and {24}='{25}' order by {26}";

                // Apostrophes in the inputs are doubled so they stay inside the quoted literals;
                // for example O'Neil becomes O''Neil. The user name column is upper-cased before
                // comparison but the argument is not, so a caller must pass the name in upper case
                // for it to match.
                strHQL = IHDFormatSQL.FormatSQL(strHQL,
                "T1.DEPT_CODE", "T2.DEPT_NAME DeptName", "T3.GROUP_CODE", "T4.DEPT_NAME GroupName", "T5.WARD_CODE", "T6.DEPT_NAME WardName",
                "DEPT_DICT T2", "DEPT_DICT T4", "STAFF_DICT T1", "STAFF_VS_GROUP T3", "DEPT_DICT T6", "DEPT_VS_WARD T5",
                "T1.DEPT_CODE", "T2.DEPT_CODE", "T3.GROUP_CODE", "T4.DEPT_CODE",
                "T1.EMP_NO", "T3.EMP_NO", "T3.GROUP_CODE", "T5.DEPT_CODE",
                "T5.WARD_CODE", "T6.DEPT_CODE", "T1.USER_NAME", strUserName.Replace("'", "''"),"T3.GROUP_CLASS", strGroupClass.Replace("'", "''"),
                "T3.GROUP_CODE");
                // Load_UserGroupDept fills the single info object from the first query, and its
                // return value is passed back unchanged.
                nResult = clsDAO.Load_UserGroupDept(strHQL, ref clsGroupDeptInfo);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }

        /// <summary>
        /// 功能：获取部门信息列表,主要用于作为下拉列表的显示
        /// </summary>
        /// <param name="strUserName">参数[IN]：用户名</param>
        /// <param name="strGroupClass">参数[IN]：组类型：住院0，门诊1</param>
        /// <param name="clsListGroupDeptInfo">参数[OUT]：部门信息列表</param>
        /// <returns>大于等于0：成功；<0：失败。</returns>
        public int GetDeptInfoList(string strUserName, string strGroupClass, ref IHDGroupDeptInfoList clsListGroupDeptInfo)
        {
            if (clsValidate.NullValueOfValidate(strUserName)) throw new CIHDDBInvalidParamExp("strUserName");
            if (clsValidate.NullValueOfValidate(strGroupClass)) throw new CIHDDBInvalidParamExp("strGroupClass");
            if (clsValidate.NullValueOfValidate(clsListGroupDeptInfo)) throw new CIHDDBInvalidParamExp("clsListGroupDeptInfo");

            int nResult = 0;
            try
            {
                // Placeholder {0} appears twice: once as the selected column and once in the last
                // condition. This joins the group code to the department code and yields the
                // departments the user's group rows point to for one group class.
                string strHQL = "select {0},{1} from {2},{3},{4} where {5}='{6}' and {7}={8} and {9}='{10}' and {11}={0}";
                strHQL = IHDFormatSQL.FormatSQL(strHQL, 
                    "T1.DeptCode", "T1.DeptName", "DeptDict T1", "StaffVsGroup T2", "StaffDict T3",
                    "T3.UserName", strUserName.Replace("'", "''"),"T3.EmpNo", "T2.Id.EmpNo", "T2.Id.GroupClass", strGroupClass.Replace("'", "''"),"T2.Id.GroupCode");

                // The DAO's return value goes back to the caller as is.
                nResult = clsDAO.Load(strHQL, ref clsListGroupDeptInfo);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }

        /// <summary>
        /// 保存 医生组加入的住院属性部门
        /// </summary>
        /// <param name="strDBUser">医生DB用户名</param>
        /// <param name="lstGroupDeptCode">登录数据库的医生加入的组内部门编码</param>
        /// <returns>大于等于0：成功；<0：失败。</returns>
        public int SaveStaffGroupList(string strDBUser, string strGroupClass, System.Collections.Generic.List<string> lstGroupDeptCode)
        {
            // The group list is replaced, not merged: the employee number is found from the user
            // name, every StaffVsGroup row for that employee and group class is deleted, and then
            // one row is saved per department code. An empty list therefore removes all of that
            // class's groups and adds none.
            if (clsValidate.NullValueOfValidate(strDBUser)) throw new CIHDDBInvalidParamExp("strDBUser");
            if (clsValidate.NullValueOfValidate(strGroupClass)) throw new CIHDDBInvalidParamExp("strGroupClass");
            if (clsValidate.NullValueOfValidate(lstGroupDeptCode)) throw new CIHDDBInvalidParamExp("lstGroupDeptCode");

            int nResult = 0;
            try
            {
                string strSql = "Select {0} From {1} T where {2}='{3}'";
                strSql = string.Format(strSql, "T.EmpNo", "StaffDict", "T.UserName", strDBUser.Replace("'", "''"));
                string strEmpNo = string.Empty;
                // Load fills strEmpNo by reference from the first query.
                clsDAO.Load(strSql, ref strEmpNo);
                strSql = " From {0} T where {1}='{2}' and {3}='{4}'";
                // A null employee number is turned into an empty string before quoting, so the
                // delete query is still built.
                strSql = string.Format(strSql, "StaffVsGroup", "T.Id.EmpNo", (strEmpNo ?? string.Empty).Replace("'", "''"), "T.Id.GroupClass", strGroupClass.Replace("'", "''"));
                clsDAO.Delete(strSql);
                StaffVsGroup clsStaffGroup;
                StaffVsGroupId VsGroupId;
                foreach (string strDeptCode in lstGroupDeptCode)
                {
                    clsStaffGroup = new StaffVsGroup();
                    VsGroupId = new StaffVsGroupId();
                    VsGroupId.EmpNo = strEmpNo;
                    VsGroupId.GroupClass = strGroupClass;
                    VsGroupId.GroupCode = strDeptCode;
                    clsStaffGroup.Id = VsGroupId;
                    clsDAO.Save(clsStaffGroup);
                }
                // Reached only if every save succeeded, so 1 means the whole list was written.
                nResult = 1;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }
    }
}
