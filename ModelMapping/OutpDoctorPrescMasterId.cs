/*
 * Two-part key of visit date and visit number, both nullable and not virtual.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OUTP_DOCTOR_PRESC_MASTER 的主键
    /// </summary>
    public class OutpDoctorPrescMasterId : CompositeKey
    {
        public DateTime? VisitDate { get; set; }

        public decimal? VisitNo { get; set; }
    }
}
