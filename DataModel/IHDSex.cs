/*
 * Row with a nullable serial number plus sex code, name and input code strings.
 */
namespace EMRS.DataModel
{
    public class IHDSex
    {
        public int? nSerialNo { get; set; }

        public string strSexCode { get; set; }

        public string strSexName { get; set; }

        public string strInputCode { get; set; }
    }
}
