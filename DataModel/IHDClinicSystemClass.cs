/*
 * Holds one clinic system class entry: serial number, code, name and input code.
 */
namespace EMRS.DataModel
{
    public class IHDClinicSystemClass
    {
        public int? nSerialNo { get; set; }

        public string strClinicSystemClassCode { get; set; }

        public string strClinicSystemClassName { get; set; }

        public string strInputCode { get; set; }
    }
}
