/*
 * Key of visit date, visit number and item number, whose parts are nullable and not virtual.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OUTP_BILL_ITEMS 的主键
    /// </summary>
    public class OutpBillItemsId : CompositeKey
    {
        public DateTime? VisitDate { get; set; }

        public decimal? VisitNo { get; set; }

        public decimal? ItemNo { get; set; }
    }
}
