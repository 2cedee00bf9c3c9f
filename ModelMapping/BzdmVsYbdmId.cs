/*
 * Keys BZDM_VS_YBDM on six virtual strings, ChargeType, Dm, Mc, Gg, Dw and Ybdm, which together
 * form the key.
 */
namespace ModelMapping
{
    /// <summary>
    /// The key of BZDM_VS_YBDM.
    /// </summary>
    public class BzdmVsYbdmId : CompositeKey
    {
        public virtual string ChargeType { get; set; }

        public virtual string Dm { get; set; }

        public virtual string Mc { get; set; }

        public virtual string Gg { get; set; }

        public virtual string Dw { get; set; }

        public virtual string Ybdm { get; set; }
    }
}
