/*
 * Lists one prescription class with its name, alias and memo, all as nullable text.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_PRESC_CLASS: 门诊处方类别
    /// </summary>
    public class OutpPrescClass
    {
        public virtual string PrescClass { get; set; }

        public virtual string PrescName { get; set; }

        public virtual string PrescAlias { get; set; }

        public virtual string Memo { get; set; }
    }
}
