/*
 * Holds one dictionary row: a nullable serial number plus condition code, condition name and input
 * code, each settable independently.
 */
namespace ModelMapping
{
    /// <summary>
    /// PAT_ADM_CONDITION_DICT
    /// </summary>
    public class PatAdmConditionDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string PatConditionCode { get; set; }

        public virtual string PatConditionName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
