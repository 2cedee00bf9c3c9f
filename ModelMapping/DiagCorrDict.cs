/*
 * Maps one DIAG_CORR_DICT row: a code, name and input code with a nullable serial number.
 */
namespace ModelMapping
{
    /// <summary>
    /// DIAG_CORR_DICT
    /// </summary>
    public class DiagCorrDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string DiagCorrCode { get; set; }

        public virtual string DiagCorrName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
