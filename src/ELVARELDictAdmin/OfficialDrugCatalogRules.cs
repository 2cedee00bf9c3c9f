/*
 * Finds the insurance constraint level for a drug under a given charge type. GetDrugCatLog needs
 * SetValidate to have supplied the validator, and rejects a missing drug code, spec or charge
 * type. It builds one HQL query against OfficialDrugCatalog and lets the DAO write the level into
 * the caller's ref int while returning a record count. DAO failures are logged and wrapped in
 * CIHDDBException.
 */
using System;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 医保临床业务类
    /// </summary>
    public class OfficialDrugCatalogRules : CIHDDBBase, IValidatenable<OfficialDrugCatalogValidate>
    {
        private OfficialDrugCatalogDAO classDictDAO;
        private OfficialDrugCatalogValidate classDictValidate;

        public OfficialDrugCatalogRules(OfficialDrugCatalogDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        /// <summary>
        /// 初始化接口函数        
        /// 方法描述:初始化校验类        
        /// </summary>
        /// <param name="validateClass">校验类</param>
        /// <returns>没有返回值</returns>
        public void SetValidate(OfficialDrugCatalogValidate validateClass)
        {
            classDictValidate = validateClass;
        }

        #region 加载
        /// <summary>
        /// 加载医保表信息
        /// 方法描述:根据条件加载医保表信息
        /// </summary>
        /// <param name="strDrugCode">药品代码</param>
        /// <param name="strDrugSpec">药品规格</param>
        /// <param name="strChargeType">费别</param>
        /// <param name="nConLevel">获取的限制级别</param>
        /// <returns>返回查询到的记录数</returns>
        public int GetDrugCatLog(string strDrugCode, string strDrugSpec, string strChargeType, ref int nConLevel)
        {
            //校验输入参数
            if (!classDictValidate.NullValueOfValidate(strDrugCode))
            {
                // These parameter exceptions are raised before the try block, so they are neither
                // logged nor wrapped.
                throw new CIHDDBInvalidParamExp("strDrugCode");
            }
            if (!classDictValidate.NullValueOfValidate(strDrugSpec))
            {
                throw new CIHDDBInvalidParamExp("strDrugSpec");
            }
            if (!classDictValidate.NullValueOfValidate(strChargeType))
            {
                throw new CIHDDBInvalidParamExp("strChargeType");
            }

            int nReturn = 0;
            // The spec condition also accepts rows whose DrugSpec is '*', so a catalog entry
            // stored with spec * covers every spec of that drug. For example, drug A with spec
            // 10mg matches rows with spec 10mg or *. Placeholder {6} is used twice for that
            // reason. Quotes in all three inputs are doubled so they stay inside their literals.
            string hql = string.Format("select {0} from {1} where {2}= '{3}' and {4}= '{5}' and ({6}= '{7}' or {6}='*')",
                                        "table.ConstrainedLevel", "OfficialDrugCatalog table", "table.Id.ChargeType", strChargeType.Replace("'", "''"), "table.Id.DrugCode", strDrugCode.Replace("'", "''"), "table.Id.DrugSpec", strDrugSpec.Replace("'", "''"));
            try
            {
                nReturn = classDictDAO.Load(hql, ref nConLevel);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nReturn;
        }
        #endregion
    }
}
