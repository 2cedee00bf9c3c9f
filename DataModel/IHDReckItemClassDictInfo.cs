/*
 * A class entry: a nullable serial number, a class code, a class name and an input code.
 */
namespace EMRS.DataModel
{
    public class IHDReckItemClassDictInfo
    {
        public int? nSerialNo { get; set; }

        public string strClassCode { get; set; }

        public string strClassName { get; set; }

        public string strInputCode { get; set; }
    }
}
