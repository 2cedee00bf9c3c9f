/*
 * Looks up department lists for several purposes: performing departments for exams, for lab sheets
 * and for care items, departments with operating rooms, and departments attached to a ward. Every
 * method checks its arguments with the validator set through SetValidate, so that call must come
 * first, then builds an HQL query with IHDFormatSQL.FormatSQL and passes it to IHDDeptInfoDAO.Load
 * with the caller's list. All five queries select the same shape, a department code followed by
 * the whole DeptDict entity. Any DAO failure is logged with CIHDDBBase.AddLog and rethrown as
 * CIHDDBException.
 */
using System;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDConfigAdmin
{
    public class IHDDeptInfoRules : CIHDDBBase, IValidatenable<IHDDeptInfoValidate>
    {
        IHDDeptInfoDAO clsDAO;
        IHDDeptInfoValidate clsValidate;

        public IHDDeptInfoRules(IHDDeptInfoDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        #region 实现接口IValidatenable的方法
        public void SetValidate(IHDDeptInfoValidate validateClass)
        {
            clsValidate = validateClass;
        }
        #endregion

        /// <summary>
        /// 通过检查类别和检查子类名,取得执行科室集合
        /// </summary>
        /// <param name="clsDeptQry"></param>
        /// <param name="clsListDeptInfo"></param>
        /// <returns></returns>
        public int GetExamDeptList(IHDDeptQry clsDeptQry, ref IHDDeptInfoList clsListDeptInfo)
        {
            // An argument is rejected when the validator's null check returns true.
            if (clsValidate.NullValueOfValidate(clsDeptQry))
                throw new CIHDDBInvalidParamExp("clsDeptQry");
            if (clsValidate.NullValueOfValidate(clsListDeptInfo))
                throw new CIHDDBInvalidParamExp("clsListDeptInfo");

            int nRetVal = 0;
            try
            {
                // DeptDict is aliased T2 here and in GetLabDeptList but T1 in the other methods,
                // so aliases differ between queries; distinct removes repeated code and department
                // pairs produced by the join.
                string hsql = "select distinct T1.PerformDept,T2 from {0},{1} where {2} = {3}";
                hsql = IHDFormatSQL.FormatSQL(hsql, "DeptDict T2", "ExamPerformDeptDict T1", "T1.PerformDept", "T2.DeptCode");
                // Each filter is added only when set, so with both empty every exam performing
                // department is returned; no order by is applied.
                if (clsDeptQry.strExamClass != null && clsDeptQry.strExamClass != string.Empty)
                {
                    hsql += IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ExamClass", clsDeptQry.strExamClass);
                }
                if (clsDeptQry.strExamSubClass != null && clsDeptQry.strExamSubClass != string.Empty)
                {
                    hsql += IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ExamSubClass", clsDeptQry.strExamSubClass);
                }

                nRetVal = clsDAO.Load(hsql, ref clsListDeptInfo);

            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRetVal;
        }

        ///<summary>
        /// 取得检验执行科室集合
        /// </summary>
        /// <param name="clsListDeptInfo"></param>
        /// <returns></returns>
        public int GetLabDeptList(ref IHDDeptInfoList clsListDeptInfo)
        {
            int nRetVal = 0;
            if (clsValidate.NullValueOfValidate(clsListDeptInfo))
                throw new CIHDDBInvalidParamExp("clsListDeptInfo");

            try
            {
                // Joins lab sheet master rows to DeptDict on the performing department; distinct
                // collapses the repeats left by many sheets sharing one department, and results
                // are sorted by the department's input code.
                string hsql = "select distinct T1.PerformedBy,T2 from {0},{1} where {2} = {3} order by {4}";
                hsql = IHDFormatSQL.FormatSQL(hsql, "DeptDict T2", "LabSheetMaster T1", "T2.DeptCode", "T1.PerformedBy", "T2.InputCode");

                nRetVal = clsDAO.Load(hsql, ref clsListDeptInfo);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRetVal;
        }

        public int GetOperateingDept(ref IHDDeptInfoList clsListDeptInfo)
        {
            int nRetVal = 0;
            if (clsValidate.NullValueOfValidate(clsListDeptInfo))
                throw new CIHDDBInvalidParamExp("clsListDeptInfo");

            try
            {
                // Lists departments that appear in OperatingRoom, one pair per department because
                // of DISTINCT, sorted by input code.
                string strSql = "SELECT DISTINCT T2.DeptCode,T1 FROM {0},{1} WHERE {2}={3} ORDER BY {4}";
                strSql = IHDFormatSQL.FormatSQL(strSql, "DeptDict T1", "OperatingRoom T2", "T2.DeptCode", "T1.DeptCode", "T1.InputCode");

                nRetVal = clsDAO.Load(strSql, ref clsListDeptInfo);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRetVal;
        }

        /// <summary>
        ///  通过病区查询所有科室
        /// </summary>
        /// <param name="strWardCode">病区代码</param>
        /// <param name="clsListDeptInfo"></param>
        /// <returns></returns>
        public int GetDeptListByWardCode(string strWardCode, ref IHDDeptInfoList clsListDeptInfo)
        {
            // The ward code is checked before the list, so a bad ward code is reported first.
            if (clsValidate.NullValueOfValidate(strWardCode))
                throw new CIHDDBInvalidParamExp("strWardCode");
            if (clsValidate.NullValueOfValidate(clsListDeptInfo))
                throw new CIHDDBInvalidParamExp("clsListDeptInfo");

            int nRetVal = 0;
            try
            {
                // Single quotes are doubled because the template wraps the value in quotes, so W'1
                // is embedded as 'W''1'.
                string strSafeWardCode = strWardCode == null ? null : strWardCode.Replace("'", "''");
                // No DISTINCT here: each DeptVsWard row for the ward gives one pair, sorted by
                // input code.
                string hsql = "select T2.DeptCode,T1 from {0},{1} where {2} = {3} and {4} = '{5}' order by {6}";
                hsql = IHDFormatSQL.FormatSQL(hsql, "DeptDict T1", "DeptVsWard T2", "T2.DeptCode", "T1.DeptCode", "T2.WardCode", strSafeWardCode, "T1.InputCode");
                nRetVal = clsDAO.Load(hsql, ref clsListDeptInfo);

            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRetVal;
        }

        public int GetCareDeptList(ref IHDDeptInfoList clsListDeptInfo)
        {
            int nRetVal = 0;
            if (clsValidate.NullValueOfValidate(clsListDeptInfo))
                throw new CIHDDBInvalidParamExp("clsListDeptInfo");

            try
            {
                // Same shape as GetOperateingDept, drawn from CarePerformDeptDict and sorted by
                // input code.
                string strSql = "SELECT DISTINCT T2.PerformDept,T1 FROM {0},{1} WHERE {2}={3} ORDER BY {4}";
                strSql = IHDFormatSQL.FormatSQL(strSql, "DeptDict T1", "CarePerformDeptDict T2", "T2.PerformDept", "T1.DeptCode", "T1.InputCode");

                nRetVal = clsDAO.Load(strSql, ref clsListDeptInfo);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRetVal;
        }


    }
}
