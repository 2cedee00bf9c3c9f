/*
 * Holds one patient currently in hospital: the stay, ward, department, bed, admission time,
 * diagnosis, prepayments, nursing class and total costs, all nullable.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// PATS_IN_HOSPITAL: 在院病人，一人一行，键为病人ID
    /// </summary>
    public class PatsInHospital
    {
        public virtual string PatientId { get; set; }

        /// <summary>
        /// Together with PatientId this mirrors the two parts of PatVisitId. That VisitId is not
        /// nullable, so a null here matches no PatVisit key.
        /// </summary>
        public virtual decimal? VisitId { get; set; }

        public virtual string WardCode { get; set; }

        public virtual string DeptCode { get; set; }

        public virtual decimal? BedNo { get; set; }

        public virtual DateTime? AdmissionDateTime { get; set; }

        public virtual string Diagnosis { get; set; }

        public virtual decimal? Prepayments { get; set; }

        public virtual string NursingClass { get; set; }

        public virtual decimal? TotalCosts { get; set; }
    }
}
