/*
 * Maps ANAESTHESIA_DICT: a decimal? serial number, the anaesthesia name and code, and an input
 * code.
 */
namespace ModelMapping
{
    /// <summary>
    /// ANAESTHESIA_DICT
    /// </summary>
    public class AnaesthesiaDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string AnaesthesiaName { get; set; }

        public virtual string AnaesthesiaCode { get; set; }

        public virtual string InputCode { get; set; }
    }
}
