/*
 * Query fields for the patient, diagnosis type and number, and act status and subclass codes, plus
 * an act code list.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDVisitAndDiagnoseQuery
    {
        /// <summary>
        /// Starts as an empty list, so callers can add codes without creating it first.
        /// </summary>
        public List<string> strListActCode { get; set; } = new List<string>();

        public IHDEnumDiagnosisType? eDiagnosisType { get; set; }

        public int? nDiagnosisNo { get; set; }

        public string strPatientID { get; set; }

        public string strActStatusCode { get; set; }

        public string strActSubClassCode { get; set; }
    }
}
