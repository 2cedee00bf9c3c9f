/*
 * Has the same three nullable, non-virtual parts as OutpBillItemsId: visit date, visit number and
 * item number.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OUTP_BILL_ITEMS_TEMP 的主键
    /// </summary>
    public class OutpBillItemsTempId : CompositeKey
    {
        public DateTime? VisitDate { get; set; }

        public decimal? VisitNo { get; set; }

        public decimal? ItemNo { get; set; }
    }
}
