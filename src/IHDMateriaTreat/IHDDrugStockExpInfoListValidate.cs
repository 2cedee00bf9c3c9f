/*
 * Checks drug stock statistics query arguments and returns the failing names joined by semicolons,
 * or an empty string when all checks pass.
 */
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDMateriaTreat
{
    #region 药品库存情况统计查询参数验证类
    /// <summary>
    /// 药品库存情况统计查询参数验证类
    /// </summary>
    internal class IHDDrugStockExpInfoListValidate
    {
        public string SearchDrugStockExpValidate(DrugStockExpQry clsStockExpQry,IHDDrugStockExpInfoList clslistDrugStockExpInfo)
        {
            StringBuilder sBuilder = new StringBuilder();
            if (clsStockExpQry == null)
                sBuilder.Append("clsStockExpQry;");

            if (clslistDrugStockExpInfo == null)
                sBuilder.Append("clslistDrugStockExpInfo;");

            // The storage code is tested only for a non-null query, so a null query yields
            // "clsStockExpQry;" with no storage entry.
            if (clsStockExpQry != null && (clsStockExpQry.strStorage == null || clsStockExpQry.strStorage == string.Empty))
                sBuilder.Append("clsStockExpQry.strStorage;");
            return sBuilder.ToString();
        }
    }
    #endregion

}
