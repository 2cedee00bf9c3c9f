/*
 * A flat record of one report for a patient visit. It holds a title, record date and number, and
 * report date; demographic, identity and contact fields; admission and discharge data; ward,
 * department and bed; three doctor names; three diagnosis strings; three condition strings; and
 * several free-text memo and note strings. Text fields are plain strings with no checks, and the
 * dates, age, bed and record number are nullable value types.
 */
using System;
namespace EMRS.DataModel
{
    /// <summary>
    /// 病案首页记录
    /// </summary>
    public class IHDMedicalWordRec
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strMedicalTitle { get; set; }

        public DateTime? dtRecDate { get; set; }

        public int? nRecNo { get; set; }

        public DateTime? dtReportDate { get; set; }

        public string strInpNo { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        /// <summary>
        /// The age is stored rather than computed from any date here, so it can disagree with
        /// dtRecDate or the other dates.
        /// </summary>
        public int? nAge { get; set; }

        public string strBirthPlace { get; set; }

        public string strIdentityNo { get; set; }

        public string strIdentity { get; set; }

        public string strChargeType { get; set; }

        public string strUnitInContract { get; set; }

        public string strServiceAgency { get; set; }

        public string strMailingAddress { get; set; }

        public string strNextOfKin { get; set; }

        public string strRelationShip { get; set; }

        public string strNextOfKinAddr { get; set; }

        public string strNextOfKinPhone { get; set; }

        public string strDeptAdmissionTo { get; set; }

        public DateTime? dtAdmissionDateTime { get; set; }

        public string strDeptDischargeFrom { get; set; }

        /// <summary>
        /// Admission and discharge times are set independently. Their difference is a TimeSpan?
        /// that is null if either time is unset; for example, a discharge exactly four days after
        /// admission gives a span of 4 days.
        /// </summary>
        public DateTime? dtDischargeDateTime { get; set; }

        public string strWardCode { get; set; }

        public string strDeptCode { get; set; }

        public int? nBedNo { get; set; }

        public string strDoctor { get; set; }

        public string strUpperDoctor { get; set; }

        public string strDreitorDoctor { get; set; }

        /// <summary>
        /// strInDiag, strDiag and strOutDiag are three separate strings, and none is copied from
        /// another.
        /// </summary>
        public string strInDiag { get; set; }

        public string strDiag { get; set; }

        public string strOutDiag { get; set; }

        public string strInCondition { get; set; }

        public string strCondition { get; set; }

        public string strOutCondition { get; set; }

        public string strHosSM { get; set; }

        public string strDoctorSM { get; set; }

        public string strPatSM { get; set; }

        /// <summary>
        /// strMemo through strMemo5 and strSM, strSM1 give eight independent free-text slots with
        /// no structure imposed on them.
        /// </summary>
        public string strMemo { get; set; }

        public string strMemo1 { get; set; }

        public string strMemo2 { get; set; }

        public string strMemo3 { get; set; }

        public string strMemo4 { get; set; }

        public string strMemo5 { get; set; }

        public string strSM { get; set; }

        public string strSM1 { get; set; }

        public string strReqDeptName { get; set; }
    }
}
