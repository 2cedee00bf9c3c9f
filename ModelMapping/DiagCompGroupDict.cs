/*
 * Maps one DIAG_COMP_GROUP_DICT row: a code, name and input code, with a nullable serial number.
 */
namespace ModelMapping
{
    /// <summary>
    /// DIAG_COMP_GROUP_DICT
    /// </summary>
    public class DiagCompGroupDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string DiagCompGroupCode { get; set; }

        public virtual string DiagCompGroupName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
