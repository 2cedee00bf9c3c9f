/*
 * Four-part key of visit date, visit number, item number and item sub-number, each nullable and
 * not virtual.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OUTP_DOCTOR_PRESC_ITEMS 的主键
    /// </summary>
    public class OutpDoctorPrescItemsId : CompositeKey
    {
        public DateTime? VisitDate { get; set; }

        public decimal? VisitNo { get; set; }

        public decimal? ItemNo { get; set; }

        public decimal? ItemSubNo { get; set; }
    }
}
