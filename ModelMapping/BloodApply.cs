/*
 * Maps BLOOD_APPLY, one row per transfusion application: patient identity, source, fee type and
 * dept, blood group and Rh, diagnosis and purpose texts, transfusion and pregnancy history, lab
 * values, screening results, apply and gather dates, the signing doctors and a price.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// 输血申请单 BLOOD_APPLY
    /// </summary>
    public class BloodApply
    {
        public virtual string ApplyNum { get; set; }

        public virtual string PatientId { get; set; }

        public virtual string InpNo { get; set; }

        public virtual string PatName { get; set; }

        public virtual string PatSex { get; set; }

        public virtual DateTime? Birthday { get; set; }

        public virtual string PatSource { get; set; }

        public virtual string FeeType { get; set; }

        public virtual string DeptCode { get; set; }

        /// <summary>
        /// PatBloodGroup and Rh are separate strings, so a group can be stored without an Rh
        /// result.
        /// </summary>
        public virtual string PatBloodGroup { get; set; }

        public virtual string Rh { get; set; }

        public virtual string BloodDiagnose { get; set; }

        public virtual string BloodPurpose { get; set; }

        public virtual string BloodInuse { get; set; }

        public virtual string BloodTaboo { get; set; }

        public virtual string BloodPaper { get; set; }

        /// <summary>
        /// BloodHistory, Cyesis and BirthTo are decimal? rather than text, so null marks an
        /// unrecorded value.
        /// </summary>
        public virtual decimal? BloodHistory { get; set; }

        public virtual decimal? Cyesis { get; set; }

        public virtual decimal? BirthTo { get; set; }

        public virtual DateTime? LastBloodDate { get; set; }

        /// <summary>
        /// BloodSum through Alt are numeric decimal? values, while Hbsag, Hcv, Hiv and AntiMd that
        /// follow are strings holding their results as text.
        /// </summary>
        public virtual decimal? BloodSum { get; set; }

        public virtual decimal? Hematin { get; set; }

        public virtual decimal? Hct { get; set; }

        public virtual decimal? Leucocyte { get; set; }

        public virtual decimal? Platelet { get; set; }

        public virtual decimal? Alt { get; set; }

        public virtual string Hbsag { get; set; }

        public virtual string Hcv { get; set; }

        public virtual string Hiv { get; set; }

        public virtual string AntiMd { get; set; }

        public virtual DateTime? ApplyDate { get; set; }

        public virtual DateTime? GatherDate { get; set; }

        public virtual string Doctor { get; set; }

        public virtual string Physician { get; set; }

        public virtual string Director { get; set; }

        /// <summary>
        /// Price is a string, not a number, so any arithmetic on it needs parsing first.
        /// </summary>
        public virtual string Price { get; set; }
    }
}
