/*
 * Maps a nullable IHDEnumNursingClass code to a serial number, a name and an input code.
 */
namespace EMRS.DataModel
{
    public class IHDNursingClass
    {
        public IHDEnumNursingClass? eNursingClassCode { get; set; }

        public int? nSerialNo { get; set; }

        public string strNursingClassName { get; set; }

        public string strInputCode { get; set; }
    }
}
