/*
 * Holds one diagnosis corr entry, whose code is a single nullable character.
 */
namespace EMRS.DataModel
{
    public class IHDDiagCorr
    {
        public int? nSerialNO { get; set; }

        public string strDiagCorrName { get; set; }

        public char? chDiagCorrCode { get; set; }

        public string strInputCode { get; set; }
    }
}
