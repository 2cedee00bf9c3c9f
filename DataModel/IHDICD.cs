/*
 * Maps a diagnosis between an old and a new code, each with its own name and input code.
 */
namespace EMRS.DataModel
{
    public class IHDICD
    {
        public string strNewInputCode { get; set; }

        public string strIOldnputCode { get; set; }

        public string strNewDiagnosisName { get; set; }

        public string strNewCode { get; set; }

        public string strOldCode { get; set; }

        public string strOldDiagnosisName { get; set; }
    }
}
