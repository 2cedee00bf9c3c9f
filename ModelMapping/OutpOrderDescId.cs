/*
 * Keys the order information by visit date plus visit number, both nullable.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OUTP_ORDER_DESC 的主键
    /// </summary>
    public class OutpOrderDescId : CompositeKey
    {
        public DateTime? VisitDate { get; set; }

        public decimal? VisitNo { get; set; }
    }
}
