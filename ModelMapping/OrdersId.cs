/*
 * Four-part key of an order: patient, visit, order number and sub-number, with numeric parts
 * defaulting to 0.
 */
namespace ModelMapping
{
    /// <summary>
    /// The key of ORDERS.
    /// </summary>
    public class OrdersId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal OrderNo { get; set; }

        public virtual decimal OrderSubNo { get; set; }
    }
}
