/*
 * Builds an HQL query for the lab sheet masters performed by one department, ordered by class
 * name, and passes it to the DAO, which fills the caller's list. SetValidate must come first,
 * because both argument checks call the validator. Parameter exceptions are thrown before the try.
 * DAO failures are logged and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    public class LabSheetMasterRules :
        CIHDDBBase,
        IValidatenable<LabSheetMasterValidate>
    {
        private LabSheetMasterDAO clsDAO;
        private LabSheetMasterValidate clsValidate;
        /// <summary>
        /// 初始化
        /// </summary>
        public LabSheetMasterRules(LabSheetMasterDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }
        /// <summary>
        /// 设置验证类
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(LabSheetMasterValidate validateClass)
        {
            clsValidate = validateClass;
        }
        /// <summary>
        /// 获取检验单据类型列表
        /// </summary>
        /// <param name="strDeptCode"></param>
        /// <param name="clsListLabSheet"></param>
        /// <returns></returns>
        public int GetLabSheetList(string strDeptCode, ref IHDLabSheetList clsListLabSheet)
        {


            // Throws when the validator returns true for the department code. The next check tests
            // the list the same way.
            if (clsValidate.NullValueOfValidate(strDeptCode))
                throw new CIHDDBInvalidParamExp("strDeptCode");
            if (clsValidate.NullValueOfValidate(clsListLabSheet))
                throw new CIHDDBInvalidParamExp("clsListLabSheet");
            int nRet = 0;
            try
            {
                string strHql = "from {0} where {1} = '{2}' order by {3}";
                // Single quotes in the department code are doubled so it stays inside the quoted
                // literal. For example, A'1 becomes A''1.
                strHql = IHDFormatSQL.FormatSQL(strHql, 
                    "LabSheetMaster T1", 
                    "T1.PerformedBy",
                    strDeptCode.Replace("'", "''"),
                    "T1.ClassName");
                nRet = clsDAO.Load(strHql, ref clsListLabSheet);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRet;
        }
    }
}
