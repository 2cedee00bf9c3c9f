/*
 * Counts the CarePerformDeptDict rows whose PerformDept equals a given department code. The DAO
 * comes in through the constructor and the validator through SetValidate. SetValidate has to be
 * called first, since ExistCareDept uses clsValidate before anything else.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// CarePerformDeptDict表规则处理类
    /// </summary>
    public class CarePerformDeptDictRules : CIHDDBBase, IValidatenable<CarePerformDeptDictValidate>
    {
        private CarePerformDeptDictDAO clsDAO;
        private CarePerformDeptDictValidate clsValidate;

        public CarePerformDeptDictRules(CarePerformDeptDictDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(CarePerformDeptDictValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// 统计执行科室的记录数，结果通过nCount返回
        /// </summary>
        /// <param name="strDeptCode">科室代码</param>
        public int ExistCareDept(string strDeptCode, ref int nCount)
        {
            if (clsValidate.NullValueOfValidate(strDeptCode))
                throw new CIHDDBInvalidParamExp("strDeptCode");

            int nRet = 0;
            try
            {
                string sSql = @"SELECT count(*) from {0} WHERE {1}='{2}'";
                // Single quotes in the code are doubled so that a value such as A'B stays inside
                // the quoted SQL literal as 'A''B'.
                sSql = IHDFormatSQL.FormatSQL(sSql, "CarePerformDeptDict T1",
                    "T1.PerformDept", strDeptCode.Replace("'", "''"));
                nRet = clsDAO.GetCount(sSql, ref nCount);
            }
            catch (Exception ex)
            {
                // Database failures are logged and rethrown wrapped in CIHDDBException. The
                // invalid-parameter exception above is thrown outside the try block and is not
                // wrapped.
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRet;
        }
    }
}
