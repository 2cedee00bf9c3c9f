/*
 * Four-part key of patient, visit, order number and item number, whose numeric parts default to 0
 * when unset.
 */
namespace ModelMapping
{
    /// <summary>
    /// The key of ORDERS_COSTS.
    /// </summary>
    public class OrdersCostsId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal OrderNo { get; set; }

        public virtual decimal ItemNo { get; set; }
    }
}
