/*
 * A numbered fee-class row: a nullable serial number, a code, a name and an input code string.
 */
namespace EMRS.DataModel
{
    public class IHDInpRcptFee
    {
        public int? nSerialNO { get; set; }

        public string strFeeClassCode { get; set; }

        public string strFeeClassName { get; set; }

        public string strInputCode { get; set; }
    }
}
