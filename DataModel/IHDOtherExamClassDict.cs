/*
 * Dictionary entry for an exam class, held as a nullable single-character code with a name, an
 * input code and a serial number.
 */
namespace EMRS.DataModel
{
    public class IHDOtherExamClassDict
    {
        public char? chOtherClassCode { get; set; }

        public int? nSerialNo { get; set; }

        public string strOtherClassName { get; set; }

        public string strInputCode { get; set; }
    }
}
