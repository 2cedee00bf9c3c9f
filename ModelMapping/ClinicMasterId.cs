/*
 * Key of CLINIC_MASTER. CompositeKey compares PatientId, VisitDate and VisitNo, so the time part
 * of the visit date also counts.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// CLINIC_MASTER的键
    /// </summary>
    public class ClinicMasterId : CompositeKey
    {
        public string PatientId { get; set; }

        public DateTime VisitDate { get; set; }

        public decimal VisitNo { get; set; }
    }
}
