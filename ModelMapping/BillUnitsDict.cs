/*
 * Maps BILL_UNITS_DICT: a decimal? serial number, the bill units code and name, and an input code.
 */
namespace ModelMapping
{
    /// <summary>
    /// BILL_UNITS_DICT
    /// </summary>
    public class BillUnitsDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string BillUnitsCode { get; set; }

        public virtual string BillUnitsName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
