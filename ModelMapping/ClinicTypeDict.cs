/*
 * Maps one CLINIC_TYPE_DICT row: a clinic type with its prices and the class, code, name, spec and
 * unit of its registration charge item.
 */
namespace ModelMapping
{
    /// <summary>
    /// CLINIC_TYPE_DICT: 门诊挂号类别字典；加收标志为一位代码
    /// </summary>
    public class ClinicTypeDict
    {
        public virtual string ClinicType { get; set; }

        public virtual decimal? SerialNo { get; set; }

        /// <summary>
        /// Price and ClinicPrice are two separate nullable amounts.
        /// </summary>
        public virtual decimal? Price { get; set; }

        public virtual decimal? ClinicPrice { get; set; }

        public virtual string ClinicSpec { get; set; }

        public virtual string RegClass { get; set; }

        public virtual string RegRcptClass { get; set; }

        public virtual string RegCode { get; set; }

        public virtual string RegItemName { get; set; }

        public virtual string RegSpec { get; set; }

        public virtual string RegUnit { get; set; }

        /// <summary>
        /// A nullable one-character code. DataTransactionMethod.GetCharValue reads such a column by
        /// taking its first character, and it gives null for empty text.
        /// </summary>
        public virtual char? AddfeeFlag { get; set; }
    }
}
