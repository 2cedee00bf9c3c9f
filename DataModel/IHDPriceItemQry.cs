/*
 * Query criteria for price items. All four members are nullable or strings, so any of them may be
 * left unset.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 物价项目查询条件.
    /// </summary>
    public class IHDPriceItemQry
    {
        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemSpec { get; set; }

        public string strItemUnits { get; set; }
    }
}
