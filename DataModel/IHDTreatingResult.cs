/*
 * Row with a nullable serial number, a result name, a single-character code and an input code.
 */
namespace EMRS.DataModel
{
    public class IHDTreatingResult
    {
        public int? nSerialNO { get; set; }

        public string strTreatingResultName { get; set; }

        public char? chTreatingResultCode { get; set; }

        public string strInputCode { get; set; }
    }
}
