/*
 * Holds one exam item report: report number, description, impression, recommendation, exam
 * parameters and memo, with a first and a second media type and path. bIsAbnormal is a nullable
 * bool, so it has three states: true, false, and null when not set.
 */
namespace EMRS.DataModel
{
    public class IHDExamMasterItemReport
    {
        public bool? bIsAbnormal { get; set; }

        public long? lReportNo { get; set; }

        public string strDataType { get; set; }

        public string strDescription { get; set; }

        public string strExamNo { get; set; }

        public string strExamPara { get; set; }

        public string strFirstMediaType { get; set; }

        public string strFirstPath { get; set; }

        public string strImpression { get; set; }

        public string strMemo { get; set; }

        public string strRecommendation { get; set; }

        public string strSecondMediaType { get; set; }

        public string strSecondPath { get; set; }
    }
}
