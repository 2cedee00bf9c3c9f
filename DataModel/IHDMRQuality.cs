/*
 * A coded entry: a serial number, a single-character code held as char?, a name and an input code.
 */
namespace EMRS.DataModel
{
    public class IHDMRQuality
    {
        public int? nSerialNO { get; set; }

        public char? chQualityCode { get; set; }

        public string strQualityName { get; set; }

        public string strInputCode { get; set; }
    }
}
