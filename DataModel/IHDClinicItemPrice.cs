/*
 * Holds one charge item for a clinic item in three groups. The first group is the name, class,
 * spec, code, units and amount. The second holds the drug units, dose units, dose per unit, drug
 * spec, firm and storage. The third is a patient order reference. Every field is nullable or a
 * reference, so a group that does not apply can be left empty.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 诊疗项目对应的计价项目（药品项目另有药品规格、厂家、库存单位，医嘱项目另有病人医嘱）
    /// </summary>
    public class IHDClinicItemPrice
    {
        public string strItemName { get; set; }
        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }
        public string strItemSpec { get; set; }
        public string strItemCode { get; set; }
        public string strUnits { get; set; }
        public double? dAmount { get; set; }
        public string strDrugUnits { get; set; }
        public string strDoseUnits { get; set; }
        public double? dDosePerUnit { get; set; }
        public string strDrugSpec { get; set; }
        public string strFirmId { get; set; }
        public string strPatientID { get; set; }
        public int? nVisitID { get; set; }
        public int? nOrderNo { get; set; }
        public int? nOrderSubNo { get; set; }
        public string strStorage { get; set; }
    }
}
