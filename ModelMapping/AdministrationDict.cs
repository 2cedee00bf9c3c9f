/*
 * Maps ADMINISTRATION_DICT with the serial number, code, name and input code shape several other
 * dictionaries here share.
 */
namespace ModelMapping
{
    /// <summary>
    /// ADMINISTRATION_DICT
    /// </summary>
    public class AdministrationDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string AdministrationCode { get; set; }

        public virtual string AdministrationName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
