/*
 * Combines patient, visit, department, bed and admission data with the same IHDEnumMRIndexStatus
 * type that IHDMRIndex uses. strInpNo here is a string, while IHDInpPatInfo holds nInpNo as an
 * int?, so copying between the two needs a conversion.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病历信息: 病人、就诊、所在科室及病案状态
    /// </summary>
    public class IHDMRInfo
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public string strInpNo { get; set; }

        public string strDeptCode { get; set; }

        public int? nBedNo { get; set; }

        public DateTime? dtAdmissionDateTime { get; set; }

        public IHDEnumMRIndexStatus? eMRStatus { get; set; }
    }
}
