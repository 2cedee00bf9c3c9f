/*
 * Maps one ORDERS row: an order keyed by an OrdersId of patient, visit, order number and
 * sub-number. It carries the order's class, text, code and status, its dosage, administration and
 * frequency, the doctors and nurses who entered and stopped it, and its billing attributes. Every
 * column except the key is optional.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// ORDERS: 医嘱
    /// </summary>
    public class Orders
    {
        public virtual OrdersId Id { get; set; }

        public virtual string OrderClass { get; set; }

        public virtual string OrderText { get; set; }

        public virtual string OrderCode { get; set; }

        public virtual string OrderStatus { get; set; }

        public virtual decimal? RepeatIndicator { get; set; }

        /// <summary>
        /// Start, stop and stop-order times are separate nullable columns, and nothing here orders
        /// them or requires StopDateTime to come after StartDateTime.
        /// </summary>
        public virtual DateTime? StartDateTime { get; set; }

        public virtual DateTime? StopDateTime { get; set; }

        public virtual DateTime? StopOrderDateTime { get; set; }

        public virtual DateTime? EnterDateTime { get; set; }

        public virtual DateTime? LastAcctingDateTime { get; set; }

        public virtual DateTime? LastPerformDateTime { get; set; }

        public virtual decimal? Dosage { get; set; }

        public virtual string DosageUnits { get; set; }

        public virtual string Administration { get; set; }

        public virtual decimal? Duration { get; set; }

        public virtual string DurationUnits { get; set; }

        /// <summary>
        /// The Frequency text sits beside FreqCounter, FreqInterval and FreqIntervalUnit, and the
        /// class keeps both forms without checking that they agree.
        /// </summary>
        public virtual string Frequency { get; set; }

        public virtual decimal? FreqCounter { get; set; }

        public virtual decimal? FreqInterval { get; set; }

        public virtual string FreqIntervalUnit { get; set; }

        public virtual string FreqDetail { get; set; }

        public virtual string PerformSchedule { get; set; }

        public virtual string PerformResult { get; set; }

        public virtual string OrderingDept { get; set; }

        public virtual string Doctor { get; set; }

        public virtual string StopDoctor { get; set; }

        public virtual string Nurse { get; set; }

        public virtual string StopNurse { get; set; }

        public virtual decimal? BillingAttr { get; set; }

        public virtual decimal? DrugBillingAttr { get; set; }

        /// <summary>
        /// QueryOrderNo and QueryOrderSubNo are nullable numbers, separate from the non-nullable
        /// OrderNo and OrderSubNo in the key.
        /// </summary>
        public virtual decimal? QueryOrderNo { get; set; }

        public virtual decimal? QueryOrderSubNo { get; set; }

        public virtual string OrderPerformStatus { get; set; }

        public virtual string OrderTypeName { get; set; }
    }
}
