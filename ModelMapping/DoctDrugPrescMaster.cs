/*
 * Maps one DOCT_DRUG_PRESC_MASTER row, the header of an inpatient prescription, keyed by PrescNo.
 * DoctDrugPrescDetailId carries the same number for the prescription's lines.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// DOCT_DRUG_PRESC_MASTER: 医生开具的住院处方主记录.
    /// </summary>
    public class DoctDrugPrescMaster
    {
        public virtual string PrescNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual DateTime? PrescDate { get; set; }

        /// <summary>
        /// OrderNo is a string here, although DocOrderTempId holds order numbers as decimals.
        /// </summary>
        public virtual string OrderNo { get; set; }

        public virtual decimal? PrescType { get; set; }

        public virtual string PrescAttr { get; set; }

        public virtual decimal? PrescSource { get; set; }

        public virtual decimal? Repetition { get; set; }

        public virtual string PrescribedByDept { get; set; }

        public virtual string PrescribedByDoct { get; set; }

        public virtual string Dispensary { get; set; }

        public virtual string Status { get; set; }

        public virtual string Memo { get; set; }
    }
}
