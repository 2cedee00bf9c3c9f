/*
 * A row of INP_CHARGE_ITEM_TEMP. Mappings keys it by SerialNo alone rather than by patient and
 * visit, so PatientId and VisitId are plain nullable columns here.
 */
namespace ModelMapping
{
    /// <summary>
    /// INP_CHARGE_ITEM_TEMP: 住院患者临时收费.
    /// </summary>
    public class InpChargeItemTemp
    {
        /// <summary>
        /// The key. Mappings gives it no generator, and as a non-nullable decimal it is 0 until
        /// set.
        /// </summary>
        public virtual decimal SerialNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual string ChargeType { get; set; }

        public virtual string Subject { get; set; }

        /// <summary>
        /// These map to INDEX1 and INDEX2, because the naming rule adds no underscore before a
        /// digit.
        /// </summary>
        public virtual string Index1 { get; set; }

        public virtual string Index2 { get; set; }

        public virtual string ItemClass { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual string ItemName { get; set; }

        public virtual string ItemSpec { get; set; }

        public virtual string Units { get; set; }

        public virtual decimal? Amount { get; set; }

        public virtual string OrderedBy { get; set; }

        public virtual string PerformedBy { get; set; }

        public virtual string OperatorNo { get; set; }

        public virtual decimal? Costs { get; set; }

        public virtual decimal? Charges { get; set; }
    }
}
