/*
 * Looks up the old ICD10 codes mapped to a given new code. Once SetValidate has supplied the
 * validator, GetICDOldCode checks both arguments, builds an HQL query with the code as a quoted
 * literal and lets the DAO fill the caller's list, logging and wrapping any failure of the load.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 旧版icd10诊断字典
    /// </summary>
    public class DiagnosisCodeCompareRules : CIHDDBBase, IValidatenable<DiagnosisCodeCompareValidate>
    {
        #region 成员
        private DiagnosisCodeCompareDAO classDictDAO = null;
        /// <summary>
        /// Must be set through SetValidate before GetICDOldCode is called; it is dereferenced
        /// without a null check.
        /// </summary>
        private DiagnosisCodeCompareValidate classDictValidate = null;
        #endregion

        #region 方法
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="classDictDAO">诊断对照字典访问类</param>
        public DiagnosisCodeCompareRules(DiagnosisCodeCompareDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        /// <summary>
        /// 实现接口方法。设置验证类
        /// </summary>
        /// <param name="validateClass">验证类</param>
        public void SetValidate(DiagnosisCodeCompareValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 获取ICD10旧的诊断代码
        /// </summary>
        /// <param name="strNewCode">新的诊断代码</param>
        /// <param name="strListOldCode">旧的诊断代码列表</param>
        /// <returns>成功时返回获取成功记录数</returns>
        public Int32 GetICDOldCode(string strNewCode,ref List<string> strListOldCode)
        {
            Int32 nRecordCount = 0;
            //1. 校验参数是否存在
            if (!this.classDictValidate.NullValueOfValidate(strNewCode))
            {
                throw new CIHDDBInvalidParamExp("strNewCode");
            }
            if (!this.classDictValidate.NullValueOfValidate(strListOldCode))
            {
                throw new CIHDDBInvalidParamExp("strListOldCode");
            }
            //2. 检索条件
            string hql = string.Format("select {0} from {1} where {2}= '{3}'"
                                       , new object[] { "table.Id.OldCode", 
                                                        "DiagnosisCodeCompare table",
                                                        "table.NewCode",
                                                         (strNewCode ?? string.Empty).Replace("'", "''")});

            //3. 执行查询
            try
            {
                // The query reads select table.Id.OldCode from DiagnosisCodeCompare table where
                // table.NewCode= 'X'. Each single quote in the code is doubled, so A'1 becomes
                // 'A''1', and a null code becomes an empty literal. Only the OldCode part of the
                // key is selected.
                nRecordCount = this.classDictDAO.Load(hql, ref strListOldCode);
            }
            catch (Exception exp)
            {
                CIHDDBBase.AddLog(exp);
                throw new CIHDDBException(exp);
            }
            return nRecordCount;
        }

        #endregion
    }
}
