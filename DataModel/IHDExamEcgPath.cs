/*
 * Links an exam number to a media string and a path string.
 */
namespace EMRS.DataModel
{
    public class IHDExamEcgPath
    {
        public string strExamNo { get; set; }

        public string strMedia { get; set; }

        public string strPath { get; set; }
    }
}
