/*
 * Carries one bill-unit row: a code, a name, an input code and an optional serial number.
 */
namespace EMRS.DataModel
{
    public class IHBillUnits
    {
        public string strBillUnitsCode { get; set; }

        public int? nSerialNo { get; set; }

        public string strBillUnitsName { get; set; }

        public string strInputCode { get; set; }
    }
}
