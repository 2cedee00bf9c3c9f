namespace EMRS.DataModel
{
    /// <summary>
    /// 药品即将过期库存.
    /// </summary>
    public class IHDDrugStockExpInfo
    {
    }
}
