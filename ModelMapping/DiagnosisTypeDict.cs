/*
 * Maps one DIAGNOSIS_TYPE_DICT row: a diagnosis type's code, name and input code, with a nullable
 * serial number.
 */
namespace ModelMapping
{
    /// <summary>
    /// DIAGNOSIS_TYPE_DICT
    /// </summary>
    public class DiagnosisTypeDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string DiagnosisTypeCode { get; set; }

        public virtual string DiagnosisTypeName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
