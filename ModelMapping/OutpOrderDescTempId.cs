/*
 * Keys the temporary order row by visit date and visit number, as OutpOrderDescId does.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OUTP_ORDER_DESC_TEMP 的主键
    /// </summary>
    public class OutpOrderDescTempId : CompositeKey
    {
        public DateTime? VisitDate { get; set; }

        public decimal? VisitNo { get; set; }
    }
}
