/*
 * Links a patient visit to one diagnosis code of a given diagnosis type, numbered by nDiagnosisNo.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 病人诊断分类
    /// </summary>
    public class IHDDiagnosisCategory
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public IHDEnumDiagnosisType? eDiagnosisType { get; set; }

        public int? nDiagnosisNo { get; set; }

        public string strDiagnosisCode { get; set; }
    }
}
