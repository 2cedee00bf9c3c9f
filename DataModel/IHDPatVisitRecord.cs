/*
 * One entry in a patient's visit history. It holds the hospital code and name, department,
 * diagnosis text, admission and discharge times, and a clinic-or-hospitalized string.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatVisitRecord
    {
        public DateTime? dtAdmissionDateTime { get; set; }

        public int? nVisitIDNO { get; set; }

        public string strDeptName { get; set; }

        public string strDiagnosisDesc { get; set; }

        public string strHospitalCode { get; set; }

        public string strHospitalName { get; set; }

        public string stringClinicOrHospitalized { get; set; }

        public string strPatientID { get; set; }

        public DateTime? dtDischargeDateTime { get; set; }
    }
}
