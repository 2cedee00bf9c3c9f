/*
 * One charge type entry: serial number, code, name, and a price indicator integer.
 */
namespace EMRS.DataModel
{
    public class IHDChargeType
    {
        public int? nSerialNo { get; set; }

        public string strChargeTypeCode { get; set; }

        public string strChargeTypeName { get; set; }

        public int? nChargePriceIndicator { get; set; }
    }
}
