/*
 * Checks the inputs for drug stock updates and pharmacy stock searches. Each method collects the
 * names of missing arguments into one string, with a semicolon after each name. It returns an
 * empty string when nothing is missing, so callers test the result for emptiness rather than a
 * boolean.
 */
using System;
using System.Linq;
using System.Text;
using EMRS.DataModel; 

namespace DataDeal.IHDMateriaTreat
{
    /// <summary>
    /// 药品库存规则处理验证
    /// </summary>
    internal class DrugStockValidate
    {

        /// <summary>
        /// 出入库药品验证
        /// </summary>
        /// <param name="strDrugCode"></param>
        /// <param name="strDrugSpecandFirmId"></param>
        /// <param name="strStorage"></param>
        /// <returns></returns>
        public string UpdateDrugStockQuantyValidate(string strDrugCode, string strDrugSpecandFirmId, string strStorage)
        {

            StringBuilder strInValidParams = new StringBuilder();

            // All three identifiers are required and an empty string counts as missing. For
            // example, an empty drug code and an empty storage give "strDrugCode;strStorage;".
            if (string.IsNullOrEmpty(strDrugCode))
            {
                strInValidParams.Append("strDrugCode;");
            }
            if (string.IsNullOrEmpty(strDrugSpecandFirmId))
            {
                strInValidParams.Append("strDrugSpecandFirmId;");
            }
            if (string.IsNullOrEmpty(strStorage))
            {
                strInValidParams.Append("strStorage;");
            }

            return strInValidParams.ToString();

        }

        /// <summary>
        /// 查询药房药品库存验证
        /// </summary>
        /// <param name="clsDrugStockQry"></param>
        /// <param name="clslistDrugStockInfo"></param>
        /// <returns></returns>
        public string SearchDrugStockValidate(IHDDrugStockQry clsDrugStockQry, IHDDrugStockInfoList clslistDrugStockInfo)
        {

            StringBuilder strInValidParams = new StringBuilder();
            // The result list is checked first, so its name comes before any problem with the
            // query in the output.
            if (clslistDrugStockInfo == null)
            {
                strInValidParams.Append("clslistDrugStockInfo;");
            }
            if (clsDrugStockQry == null)
            {
                strInValidParams.Append("clsDrugStockQry;");
            }
            else if (clsDrugStockQry.strStorage == null || clsDrugStockQry.strStorage == String.Empty)
            {
                strInValidParams.Append("clsDrugStockQry.strStorage;");
            }
            return strInValidParams.ToString();
        }
        /// <summary>
        /// 查询药房药品库存明细验证
        /// </summary>
        /// <param name="clsDrugStockQry"></param>
        /// <param name="clslistDrugStockInfo"></param>
        /// <returns></returns>
        public string SearchDrugStockDetailValidate(IHDDrugStockQry clsDrugStockQry, IHDDrugStockInfoList clslistDrugStockInfo)
        {

            StringBuilder strInValidParams = new StringBuilder();
            if (clslistDrugStockInfo == null)
            {
                strInValidParams.Append("clslistDrugStockInfo;");
            }
            // Unlike the stock search, the detail search does not require a storage value, only
            // that both objects exist.
            if (clsDrugStockQry == null)
            {
                strInValidParams.Append("clsDrugStockQry;");
            }
            return strInValidParams.ToString();
        }

    }
}
