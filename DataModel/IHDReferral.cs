/*
 * Property bag for one referral. A transfer-out side and a transfer-in side each carry hospital
 * name and code, department name and code, patient ID, outpatient ID, visit ID and visit number.
 * The record also holds the patient's identity, insurance and diagnosis text and the apply time
 * and doctor. Every value type is nullable, so a new instance holds null everywhere, and a missing
 * value can be told apart from zero or DateTime.MinValue.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 转介诊断
    /// </summary>
    public class IHDReferral
    {
        public DateTime? dtDATE_OF_BIRTH { get; set; }

        public DateTime? dtTRANS_APPLY_TIME { get; set; }

        public DateTime? dtTRANS_IN_VISIT_DATE { get; set; }

        public DateTime? dtTRANS_OUT_VISIT_DATE { get; set; }

        /// <summary>
        /// Declared long, unlike the int visit IDs here, so serial numbers beyond the int range
        /// still fit.
        /// </summary>
        public long? lSERIAL_NO { get; set; }

        /// <summary>
        /// The in and out sides mirror each other field for field, so a property added to one side
        /// usually needs its twin.
        /// </summary>
        public int? nTRANS_IN_OUTP_ID { get; set; }

        public int? nTRANS_IN_VISIT_ID { get; set; }

        public int? nTRANS_IN_VISIT_NO { get; set; }

        public int? nTRANS_OUT_OUTP_ID { get; set; }

        public int? nTRANS_OUT_VISIT_ID { get; set; }

        public int? nTRANS_OUT_VISIT_NO { get; set; }

        public string strBIRTH_PLACE { get; set; }

        public string strCHARGE_TYPE { get; set; }

        public string strCitizenship { get; set; }

        public string strDesignatedPoliclinic { get; set; }

        public string strDIAGNOSIS_DESC { get; set; }

        public string strID_NO { get; set; }

        public string strID_TYPE { get; set; }

        public string strINSURANCE_NO { get; set; }

        public string strINSURANCE_TYPE { get; set; }

        public string strNAME { get; set; }

        public string strNation { get; set; }

        public string strServiceClass { get; set; }

        public string strSEX { get; set; }

        public string strTRANS_APPLY_DOC { get; set; }

        public string strTRANS_IN_DEPT { get; set; }

        /// <summary>
        /// The department is held both as strTRANS_IN_DEPT and as this code; nothing in the class
        /// ties the two together.
        /// </summary>
        public string strTRANS_IN_DEPT_CODE { get; set; }

        public string strTRANS_IN_HOSPITAL { get; set; }

        public string strTRANS_IN_HOSPITAL_CODE { get; set; }

        public string strTRANS_IN_PID { get; set; }

        public string strTRANS_OUT_DEPT { get; set; }

        public string strTRANS_OUT_DEPT_CODE { get; set; }

        public string strTRANS_OUT_HOSPITAL { get; set; }

        public string strTRANS_OUT_HOSPITAL_CODE { get; set; }

        public string strTRANS_OUT_PID { get; set; }

        public string strTRANS_OUT_REASON { get; set; }

        public string strTRANS_OUT_STATUS { get; set; }

        public string strTRANS_TYPE { get; set; }

        public string strUnit { get; set; }

        public string strUnitInContract { get; set; }
    }
}
