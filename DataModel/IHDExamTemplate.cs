/*
 * Saved exam request template: ID, name, urgency, creating doctor, department and date, and
 * performing department code and name. It also holds clinical texts like those of an exam request:
 * symptom, physical sign, diagnoses, lab test, reason and memo. The ID and urgency are nullable
 * longs, and the creation date is a nullable DateTime.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDExamTemplate
    {
        public DateTime? dtCreateDate { get; set; }

        public long? lExamTemplateID { get; set; }

        public long? lUrgency { get; set; }

        public string strClinicDiagnose { get; set; }

        public string strClinicSymptom { get; set; }

        public string strCreateDept { get; set; }

        public string strCreateDoctor { get; set; }

        public string strDeptName { get; set; }

        public string strExamClassName { get; set; }

        public string strExamReason { get; set; }

        public string strExamTemplateName { get; set; }

        public string strPerformDeptCode { get; set; }

        public string strPerformDeptName { get; set; }

        public string strPhysicalSign { get; set; }

        public string strRelavantDiagnose { get; set; }

        public string strRelavantLabTest { get; set; }

        public string strRequireMemo { get; set; }
    }
}
