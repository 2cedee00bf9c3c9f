/*
 * One row of the list of patients waiting for a bed: a wait number, then the patient's personal
 * and contact details, clinical details, the registering and last-notice dates and a notification
 * count, all virtual for NHibernate.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// WAIT_BED_PATS: 待床病人
    /// </summary>
    public class WaitBedPats
    {
        /// <summary>
        /// A plain decimal rather than a nullable one, so a newly created object carries 0 here
        /// until the key is set.
        /// </summary>
        public virtual decimal WaitNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual string Name { get; set; }

        public virtual string NamePhonetic { get; set; }

        public virtual string Sex { get; set; }

        public virtual DateTime? DateOfBirth { get; set; }

        public virtual string BirthPlace { get; set; }

        public virtual string Identity { get; set; }

        public virtual string ChargeType { get; set; }

        public virtual string MailingAddress { get; set; }

        public virtual string ZipCode { get; set; }

        public virtual string ContactPerson { get; set; }

        public virtual string PhoneNumber { get; set; }

        public virtual string DeptWaitingFor { get; set; }

        public virtual string ClinicDiagnosis { get; set; }

        public virtual string PatientCondition { get; set; }

        public virtual string ConsultingDoctor { get; set; }

        /// <summary>
        /// Both this date and LastNotingDate are nullable, so a row may lack either one.
        /// </summary>
        public virtual DateTime? RegisteringDate { get; set; }

        public virtual DateTime? LastNotingDate { get; set; }

        /// <summary>
        /// Nullable, so a row with no count maps to null rather than 0.
        /// </summary>
        public virtual decimal? NotifyTimes { get; set; }
    }
}
