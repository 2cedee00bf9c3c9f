/*
 * Maps BZDM_VS_YBDM: for each BzdmVsYbdmId key, a Memo and the Ybmc, Ybdw, Mzfl, Zyfl, Sfyb, Zfbl
 * and Pyt strings, with Ybdj the only numeric field.
 */
namespace ModelMapping
{
    /// <summary>
    /// BZDM_VS_YBDM
    /// </summary>
    public class BzdmVsYbdm
    {
        public virtual BzdmVsYbdmId Id { get; set; }

        public virtual string Memo { get; set; }

        public virtual string Ybmc { get; set; }

        public virtual string Ybdw { get; set; }

        public virtual string Mzfl { get; set; }

        public virtual string Zyfl { get; set; }

        public virtual string Sfyb { get; set; }

        public virtual string Zfbl { get; set; }

        public virtual decimal? Ybdj { get; set; }

        public virtual string Pyt { get; set; }
    }
}
