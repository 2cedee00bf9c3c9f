/*
 * Describes one discharge type, keyed by a single-character code, with serial number, name and
 * input code.
 */
namespace EMRS.DataModel
{
    public class IHDDischargeType
    {
        public char? chDischargeTypeCode { get; set; }

        public int? nSerialNo { get; set; }

        public string strDischargeTypeName { get; set; }

        public string strInputCode { get; set; }
    }
}
