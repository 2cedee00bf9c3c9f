/*
 * A charge item keyed by class enum and item code, with its spec and units; it holds no price
 * field.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 收费项目.
    /// </summary>
    public class IHDChargeItemPrice
    {
        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemSpec { get; set; }

        public string strUnits { get; set; }
    }
}
