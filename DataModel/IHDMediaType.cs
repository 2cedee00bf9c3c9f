/*
 * A coded media type: a serial number, a nullable int media code, a name and an input code.
 */
namespace EMRS.DataModel
{
    public class IHDMediaType
    {
        public int? nSerialNO { get; set; }

        public int? nMediaCode { get; set; }

        public string strMediaName { get; set; }

        public string strInputCode { get; set; }
    }
}
