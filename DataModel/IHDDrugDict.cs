/*
 * Holds one drug dictionary entry as plain auto-properties with no logic. Its numeric fields are
 * nullable, so null can mark an unset value where zero would be a real one. IHDDrugDictList
 * collects these entries, and IHDDrugDictQry filters them by code, spec, name and indicator.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 药品字典 (DRUG_DICT).
    /// </summary>
    public class IHDDrugDict
    {
        public string strDrugCode { get; set; }

        public string strDrugSpec { get; set; }

        public int? nDrugIndicator { get; set; }

        public string strDrugName { get; set; }

        public string strUnits { get; set; }

        public string strDrugForm { get; set; }

        public string strToxiProperty { get; set; }

        public double? dDosePerUnit { get; set; }

        public string strDoseUnits { get; set; }

        public string strInputCode { get; set; }

        public string strAdministration { get; set; }

        public string strFrequency { get; set; }

        public string strNotes { get; set; }

        public double? dPerAmount { get; set; }

        public string strMemos { get; set; }
    }
}
