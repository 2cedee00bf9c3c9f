/*
 * A row of INSUR_CODE_DICT, found through the composite Id of charge type and code. The other
 * columns map one to one, so Ybdj maps to YBDJ, since a single-word name gets no underscore.
 */
namespace ModelMapping
{
    /// <summary>
    /// INSUR_CODE_DICT: 收费对照医保码.
    /// </summary>
    public class InsurCodeDict
    {
        public virtual InsurCodeDictId Id { get; set; }

        public virtual string Ybfl { get; set; }

        public virtual string Ybmc { get; set; }

        public virtual string Ybjx { get; set; }

        public virtual string Ybdw { get; set; }

        public virtual string Sfyb { get; set; }

        public virtual string Zfbl { get; set; }

        public virtual string Mzfl { get; set; }

        public virtual string Zyfl { get; set; }

        /// <summary>
        /// The only double in these entities; their other numeric columns are decimal.
        /// </summary>
        public virtual double? Ybdj { get; set; }

        public virtual string Pyt { get; set; }

        public virtual string Insu { get; set; }
    }
}
