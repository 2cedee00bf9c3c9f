/*
 * Carries one patient's record entry for a visit. It holds the name, sex, inpatient number,
 * admitting department, admission and discharge times, and a nullable record-index status enum.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人病历
    /// </summary>
    public class IHDPatRecord
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public string strInpNo { get; set; }

        public string strDeptAdmissionTo { get; set; }

        public DateTime? dtAdmissionDateTime { get; set; }

        public DateTime? dtDischargeDateTime { get; set; }

        public IHDEnumMRIndexStatus? eMRStatus { get; set; }
    }
}
