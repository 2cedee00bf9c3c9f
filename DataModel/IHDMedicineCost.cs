/*
 * One pricing line: a nullable IHDEnumClinicItemClass, a quantity, an item name, a drug spec, a
 * firm id and units. No price field is held here.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 药品诊疗项目的计价
    /// </summary>
    public class IHDMedicineCost
    {
        public IHDEnumClinicItemClass? eClinicItemClass { get; set; }
        public double? dAmount { get; set; }
        public string strItemName { get; set; }
        public string strDrugSpec { get; set; }
        public string strFirmId { get; set; }
        public string strUnits { get; set; }
    }
}
