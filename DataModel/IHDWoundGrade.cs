/*
 * Row with a nullable serial number, a one-character grade code, a grade name and an input code.
 */
namespace EMRS.DataModel
{
    public class IHDWoundGrade
    {
        public int? nSerialNO { get; set; }

        public char? chWoundGradeCode { get; set; }

        public string strWoundGradeName { get; set; }

        public string strInputCode { get; set; }
    }
}
