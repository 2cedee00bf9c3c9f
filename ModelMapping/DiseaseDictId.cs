/*
 * Key of DISEASE_DICT. Every column is in the key, so there is one row per department, disease and
 * symptom.
 */
namespace ModelMapping
{
    /// <summary>
    /// DISEASE_DICT 的主键
    /// </summary>
    public class DiseaseDictId : CompositeKey
    {
        public string DeptCode { get; set; }

        public string Disease { get; set; }

        public string Symptom { get; set; }
    }
}
