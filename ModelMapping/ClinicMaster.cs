/*
 * Maps one CLINIC_MASTER row, an outpatient visit identified by the composite ClinicMasterId of
 * patient, visit date and visit number. Every other column is a nullable property, so a value
 * missing from the row stays null instead of becoming zero or a default date.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// CLINIC_MASTER: 门诊就诊记录，键为病人ID、就诊日期和就诊序号
    /// </summary>
    public class ClinicMaster
    {
        public virtual ClinicMasterId Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string Sex { get; set; }

        public virtual decimal? Age { get; set; }

        public virtual string ClinicType { get; set; }

        /// <summary>
        /// A plain column that is not part of the key.
        /// </summary>
        public virtual decimal? SerialNo { get; set; }

        /// <summary>
        /// ChargeType and Identity are plain strings; this class holds no reference to
        /// CHARGE_TYPE_DICT or CHARGE_TYPE_VS_IDENTITY.
        /// </summary>
        public virtual string ChargeType { get; set; }

        public virtual string Identity { get; set; }

        public virtual string InsuranceType { get; set; }

        public virtual string Doctor { get; set; }

        public virtual string NamePhonetic { get; set; }

        public virtual string UnitInContract { get; set; }

        public virtual decimal? FirstVisitIndicator { get; set; }

        public virtual string VisitDept { get; set; }

        public virtual string VisitSpecialClinic { get; set; }

        public virtual decimal? MrProvideIndicator { get; set; }

        public virtual decimal? RegistrationStatus { get; set; }

        public virtual DateTime? RegisteringDate { get; set; }

        public virtual string Symptom { get; set; }

        /// <summary>
        /// Registration, clinic and other fees and the clinic charge are separate nullable
        /// decimals, and no total is computed here.
        /// </summary>
        public virtual decimal? RegistFee { get; set; }

        public virtual decimal? ClinicFee { get; set; }

        public virtual decimal? OtherFee { get; set; }

        public virtual decimal? ClinicCharge { get; set; }

        public virtual string Operator { get; set; }

        public virtual DateTime? ReturnedDate { get; set; }

        public virtual string ReturnedOperator { get; set; }

        public virtual string VisitTimeDesc { get; set; }

        public virtual decimal? OutpId { get; set; }

        public virtual string PayWay { get; set; }

        public virtual string Diagcode { get; set; }

        public virtual string ClinicLabel { get; set; }

        public virtual string InsuranceNo { get; set; }
    }
}
