/*
 * One anaesthesia entry: serial number, name, a code held as a single nullable char, and an input
 * code.
 */
namespace EMRS.DataModel
{
    public class IHDAnaesthesia
    {
        public int? nSerialNO { get; set; }

        public string strAnaesthesiaName { get; set; }

        public char? chAnaesthesiaCode { get; set; }

        public string strInputCode { get; set; }
    }
}
