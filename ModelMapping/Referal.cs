/*
 * Holds one referral record. Its fields come in mirrored TransOut and TransIn groups, each with
 * patient ID, visit ID, visit number, outpatient ID, visit date, and hospital and department names
 * and codes. The outgoing side also keeps a status and a reason, and the applying doctor and time
 * follow it. The remaining fields carry the patient's demographics, identity, charge and insurance
 * data and a diagnosis text.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// REFERAL: 转介诊断
    /// </summary>
    public class Referal
    {
        /// <summary>
        /// This is non-nullable, so a new instance has SerialNo 0 until it is assigned.
        /// </summary>
        public virtual decimal SerialNo { get; set; }

        public virtual string TransType { get; set; }

        public virtual string TransOutStatus { get; set; }

        /// <summary>
        /// Each TransOut field except status and reason has a TransIn counterpart of the same type,
        /// starting at TransInPid.
        /// </summary>
        public virtual string TransOutPid { get; set; }

        public virtual decimal? TransOutVisitId { get; set; }

        public virtual decimal? TransOutVisitNo { get; set; }

        public virtual decimal? TransOutOutpId { get; set; }

        public virtual DateTime? TransOutVisitDate { get; set; }

        public virtual string TransOutHospital { get; set; }

        public virtual string TransOutHospitalCode { get; set; }

        public virtual string TransOutDept { get; set; }

        public virtual string TransOutDeptCode { get; set; }

        public virtual string TransOutReason { get; set; }

        public virtual string TransApplyDoc { get; set; }

        public virtual DateTime? TransApplyTime { get; set; }

        public virtual string TransInPid { get; set; }

        public virtual decimal? TransInVisitId { get; set; }

        public virtual decimal? TransInVisitNo { get; set; }

        public virtual decimal? TransInOutpId { get; set; }

        public virtual DateTime? TransInVisitDate { get; set; }

        public virtual string TransInHospital { get; set; }

        public virtual string TransInHospitalCode { get; set; }

        public virtual string TransInDept { get; set; }

        public virtual string TransInDeptCode { get; set; }

        /// <summary>
        /// Name, Sex, DateOfBirth, BirthPlace, ChargeType and UnitInContract share name and type
        /// with PatMasterIndex.
        /// </summary>
        public virtual string Name { get; set; }

        public virtual string Sex { get; set; }

        public virtual DateTime? DateOfBirth { get; set; }

        public virtual string BirthPlace { get; set; }

        public virtual string Nation { get; set; }

        public virtual string CitizenShip { get; set; }

        public virtual string IdType { get; set; }

        public virtual string IdNo { get; set; }

        public virtual string ChargeType { get; set; }

        public virtual string InsuranceType { get; set; }

        public virtual string InsuranceNo { get; set; }

        public virtual string Unit { get; set; }

        public virtual string UnitInContract { get; set; }

        public virtual string ServiceClass { get; set; }

        public virtual string DesignatedPoliclinic { get; set; }

        public virtual string DiagnosisDesc { get; set; }
    }
}
