/*
 * Joins a patient status action and its time with the patient's name, identity, bed and one
 * diagnosis. The diagnosis type is a nullable single character.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人状态动作及诊断
    /// </summary>
    public class IHDPatAdtLogDiag
    {
        public IHDEnumPatStatusChg? eAction { get; set; }

        public string strPatientID { get; set; }

        public DateTime? dtLogDateTime { get; set; }

        public string strName { get; set; }

        public string strDiagnosisDesc { get; set; }

        public char? chDiagnosisType { get; set; }

        public string strIdentity { get; set; }

        public string strDiagnosis { get; set; }

        public int? nBedNo { get; set; }
    }
}
