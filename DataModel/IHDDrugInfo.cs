/*
 * Drug description entry holding a code, the names strDrugName and strDrugEName, and free-text
 * sections for action, indication, dosage, form, pharmacokinetics, adverse reactions, attention
 * and contraindications, all of them strings.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 药品说明 (DRUG_INFO).
    /// </summary>
    public class IHDDrugInfo
    {
        public string strDrugCode { get; set; }

        public string strDrugName { get; set; }

        public string strDrugEName { get; set; }

        public string strAction { get; set; }

        public string strIndication { get; set; }

        public string strDosage { get; set; }

        public string strForm { get; set; }

        public string strPharmacokinetics { get; set; }

        public string strAdverseReaction { get; set; }

        public string strAttention { get; set; }

        public string strContraindication { get; set; }
    }
}
