/*
 * Holds one diagnosis-comparison record for a patient's visit. It pairs a comparison group code
 * and name with a corresponding diagnosis code and name.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 病人诊断对照
    /// </summary>
    public class IHDPatDiagComp
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strDiagCompGroupCode { get; set; }

        public string strDiagCompGroupName { get; set; }

        public string strDiagCorrCode { get; set; }

        public string strDiagCorrName { get; set; }
    }
}
