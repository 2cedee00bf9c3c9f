/*
 * Keys an outpatient record sheet by visit date, visit number and an ordinal; all three parts are
 * nullable.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OUTP_MR 的主键
    /// </summary>
    public class OutpMrId : CompositeKey
    {
        public DateTime? VisitDate { get; set; }

        public decimal? VisitNo { get; set; }

        public decimal? Ordinal { get; set; }
    }
}
