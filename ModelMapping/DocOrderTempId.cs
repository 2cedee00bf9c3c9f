/*
 * Key of DOC_ORDER_TEMP. Its numbers are non-nullable, so an unset key has visit, order and
 * sub-order all equal to 0.
 */
namespace ModelMapping
{
    /// <summary>
    /// The key of DOC_ORDER_TEMP.
    /// </summary>
    public class DocOrderTempId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal OrderNo { get; set; }

        public virtual decimal OrderSubNo { get; set; }
    }
}
