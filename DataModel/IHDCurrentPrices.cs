/*
 * Holds just the three nullable prices of a price row, without any item identity.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 新项目计价信息 (CUR_PRICES).
    /// </summary>
    public class IHDCurrentPrices
    {
        public double? dPrice { get; set; }

        public double? dPreferPrice { get; set; }

        public double? dForeignerPrice { get; set; }
    }
}
