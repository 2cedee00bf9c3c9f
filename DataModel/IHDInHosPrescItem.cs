/*
 * One drug line of an inpatient prescription: drug code, name, spec and firm, package spec and
 * units, quantity, dosage, administration and frequency.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 住院处方明细
    /// </summary>
    public class IHDInHosPrescItem
    {
        public string strPrescNo { get; set; }
        public int? nItemNo { get; set; }
        public string strDrugCode { get; set; }
        public string strDrugNmae { get; set; }
        public string strDrugSpec { get; set; }
        public string strFirmId { get; set; }
        public string strPackageSpec { get; set; }
        public string strPackageUnits { get; set; }
        public double? dQuantity { get; set; }
        /// <summary>
        /// Read with strDosageUnits; a dosage without units is not rejected here.
        /// </summary>
        public double? dDosage { get; set; }
        public string strDosageUnits { get; set; }
        public string strAdministration { get; set; }
        public string strFrequency { get; set; }
    }
}
