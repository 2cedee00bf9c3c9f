/*
 * Builds an Oracle outer-join query that lists the lab-test templates one department created,
 * together with that department's name, and passes it to the injected DAO to fill a list. The DAO
 * arrives through the constructor and the validator through SetValidate, but the query method uses
 * only the DAO. Every failure, including a missing department code, is logged and rethrown wrapped
 * in CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 功能描述：实现试验项目模板相关业务逻辑
    /// 创建时间：2012年7月10日
    /// 创建目的：试验项目模板相关业务逻辑
    /// </summary>
    public class IHDLabTestTemplateMasterRules : CIHDDBBase, IValidatenable<IHDLabTestTemplateMasterValidate>
    {
        IHDLabTestTemplateMasterDAO classDictDAO;

        IHDLabTestTemplateMasterValidate classDictValidate;

        public IHDLabTestTemplateMasterRules(IHDLabTestTemplateMasterDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region 注入校验
        public void SetValidate(IHDLabTestTemplateMasterValidate validateClass)
        {
            classDictValidate = validateClass;
        }
        #endregion


        /// <summary>
        /// 获得试验项目模板总表List
        /// </summary>
        /// <param name="strDeptCode">科别代码</param>
        /// <param name="clsListLabTestTemplateMaster">试验项目模板总表List</param>
        /// <returns></returns>
        public int GetLabTestTemplateMasterList(string strDeptCode, ref IHDLabTestTemplateMasterList clsListLabTestTemplateMaster)
        {
            int nRet = 0;
            // Placeholder {12} holds the filter value and {11} the sort column. The (+) after {9}
            // is Oracle's outer-join marker, so a template whose department has no DEPT_DICT row
            // still comes back, with a null DEPT_NAME.
            string strSql = @"select {0},{1},{2},{3},{4},{5} from {6},{7} where {8} = {9}(+) and {10} = '{12}' order by {11}";
            try
            {
                // This check sits inside the try, so a null or empty code reaches the caller as a
                // wrapped CIHDDBException rather than as CIHDDBInvalidParamExp.
                if (strDeptCode == null || strDeptCode == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strDeptCode");
                }
                if (clsListLabTestTemplateMaster == null)
                {
                    // Because the parameter is passed by ref, the caller receives this new list in
                    // place of its null.
                    clsListLabTestTemplateMaster = new IHDLabTestTemplateMasterList();
                }
                strSql = IHDFormatSQL.FormatSQL(strSql, new object[]
				{
					"LAB_TEST_TEMPLATE_MASTER.CREATE_DATE",
					"LAB_TEST_TEMPLATE_MASTER.LAB_TEST_TEMPLATE_ID",
					"LAB_TEST_TEMPLATE_MASTER.CREATE_DEPT",
					"LAB_TEST_TEMPLATE_MASTER.CREATE_DOCTOR",
					"LAB_TEST_TEMPLATE_MASTER.LAB_TEST_TEMPLATE_NAME",
					"DEPT_DICT.DEPT_NAME", 
					"LAB_TEST_TEMPLATE_MASTER",
					"DEPT_DICT",
					"LAB_TEST_TEMPLATE_MASTER.CREATE_DEPT",
					"DEPT_DICT.DEPT_CODE",
					"LAB_TEST_TEMPLATE_MASTER.CREATE_DEPT",
					"LAB_TEST_TEMPLATE_MASTER.CREATE_DATE",
					EscapeLiteral(strDeptCode)
				});
                nRet = classDictDAO.GetLabTestTemplateMasterList(strSql, ref clsListLabTestTemplateMaster);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw (new CIHDDBException(ex));
            }
            return nRet;
        }

        /// <summary>
        /// Doubles each single quote so the value stays one quoted literal, for example O'NEIL
        /// becomes O''NEIL. The value must not be null, which both callers check first.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value.Replace("'", "''");
        }
    }
}
