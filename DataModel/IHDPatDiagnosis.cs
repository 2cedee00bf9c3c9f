using System;

namespace EMRS.DataModel
{
    public class IHDPatDiagnosis
    {
        public DateTime? dtAdmissionDateTime { get; set; }

        public DateTime? dtDiagDate { get; set; }

        public IHDEnumDiagnosisType? eDiagnosisType { get; set; }

        public int? nDiagDays { get; set; }

        public int? nDiagNo { get; set; }

        public int? nOperTreatIndicator { get; set; }

        public int? nVisitID { get; set; }

        public string strDiagDesc { get; set; }

        public string strDiagnosisType { get; set; }

        public string strDiagResult { get; set; }

        public string strPatientID { get; set; }
    }
}
