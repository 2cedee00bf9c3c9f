/*
 * Describes one line of a prescription: patient and visit keys, prescription number and id, item
 * number, drug identity, dosing and frequency, cost values, charge indicator and dispensary. Every
 * numeric and enum property is nullable. Nothing links dAmount, dCosts and dCharges, so callers
 * must fill each one themselves.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 住院处方（发药）
    /// </summary>
    public class IHDInpPresc
    {
        public string strPatientId { get; set; }
        public int? nVisitId { get; set; }
        public int? nPrescNo { get; set; }
        public string strPrescId { get; set; }
        public int? nItemNo { get; set; }
        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }
        public string strDrugCode { get; set; }
        public string strDrugNmae { get; set; }
        public string strDrugSpec { get; set; }
        public string strFirmId { get; set; }
        public string strUnits { get; set; }
        public int? nRepetition { get; set; }
        /// <summary>
        /// dAmount and dDosage are separate doubles with separate unit strings, strUnits and
        /// strDosageUnits, and nothing converts between them.
        /// </summary>
        public double? dAmount { get; set; }
        public double? dDosage { get; set; }
        public string strDosageUnits { get; set; }
        public string strAdministration { get; set; }
        public string strFrequency { get; set; }
        public int? nProvidedIndicator { get; set; }
        public double? dCosts { get; set; }
        public double? dCharges { get; set; }
        /// <summary>
        /// A nullable enum: null is distinct from every IHDEnumChargeIndicator value, and a switch
        /// with no null case sends null to its default branch.
        /// </summary>
        public IHDEnumChargeIndicator? eChargeIndicator { get; set; }
        public string strDispensary { get; set; }
        public string strDispensaryName { get; set; }
        public string strPrescClass { get; set; }
        public string strMemo { get; set; }
    }
}
