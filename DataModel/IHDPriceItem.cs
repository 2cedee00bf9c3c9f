/*
 * A price item: a nullable charge-class enum, item code, spec and units strings, and a nullable
 * double price.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 物价项目.
    /// </summary>
    public class IHDPriceItem
    {
        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemSpec { get; set; }

        public string strUnits { get; set; }

        public double? dPrice { get; set; }
    }
}
