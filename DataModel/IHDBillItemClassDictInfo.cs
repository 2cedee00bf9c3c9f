/*
 * One bill item class entry: serial number, name, input code, and a class code held as a nullable
 * char.
 */
namespace EMRS.DataModel
{
    public class IHDBillItemClassDictInfo
    {
        public int? nSerialNo { get; set; }

        public char? strClassCode { get; set; }

        public string strClassName { get; set; }

        public string strInputCode { get; set; }
    }
}
