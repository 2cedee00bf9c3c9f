/*
 * Carries one diagnosis of a patient's visit. Every member is nullable or a string, so any of them
 * may be absent.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人诊断
    /// </summary>
    public class IHDPatDiagnosis
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        /// <summary>
        /// The diagnosis type as a nullable enum; strDiagnosisType below is a separate string that
        /// this class does not keep in step with it.
        /// </summary>
        public IHDEnumDiagnosisType? eDiagnosisType { get; set; }

        public string strDiagnosisType { get; set; }

        public int? nDiagNo { get; set; }

        public string strDiagDesc { get; set; }

        public DateTime? dtDiagDate { get; set; }

        public int? nDiagDays { get; set; }

        public string strDiagResult { get; set; }

        public int? nOperTreatIndicator { get; set; }

        public DateTime? dtAdmissionDateTime { get; set; }

        public string strConsultingDoctor { get; set; }
    }
}
