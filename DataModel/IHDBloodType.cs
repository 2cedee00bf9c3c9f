/*
 * One blood type entry: a serial number, a code and a name.
 */
namespace EMRS.DataModel
{
    public class IHDBloodType
    {
        public int? nSerialNo { get; set; }

        public string strBloodTypeCode { get; set; }

        public string strBloodTypeName { get; set; }
    }
}
