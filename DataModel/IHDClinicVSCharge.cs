/*
 * Maps one clinical item to one charge item, giving the charge item's class, code, spec, units,
 * amount and name.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 临床项目与收费项目对照.
    /// </summary>
    public class IHDClinicVSCharge
    {
        /// <summary>
        /// A nullable enum, so an unset class stays null rather than taking the enum's zero member.
        /// </summary>
        public IHDEnumClinicItemClass? eClinicItemClass { get; set; }

        public string strClinicItemCode { get; set; }

        public int? nChargeItemNo { get; set; }

        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strChargeItemCode { get; set; }

        public string strChargeItemSpec { get; set; }

        public string strUnits { get; set; }

        public int? nAmount { get; set; }

        public string strItemName { get; set; }
    }
}
