/*
 * Query criteria for patient diagnoses. Each member is a string or nullable value, so an unset
 * criterion stays null instead of taking a default such as zero.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 病人诊断查询条件
    /// </summary>
    public class IHDPatDiagnosisQry
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public IHDEnumDiagnosisType? eDiagnosisType { get; set; }

        public int? nDiagnosisNo { get; set; }

        public string strDeptCode { get; set; }

        public string strWardCode { get; set; }

        public string strRequestDoctorId { get; set; }
    }
}
