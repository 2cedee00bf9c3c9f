/*
 * Holds a doctor's saved order for a patient visit, keyed by order and sub-order number, with its
 * class, text and administrator.
 */
namespace ModelMapping
{
    /// <summary>
    /// DOC_ORDER_TEMP: 医生医嘱暂存.
    /// </summary>
    public class DocOrderTemp
    {
        public virtual DocOrderTempId Id { get; set; }

        public virtual string OrderClass { get; set; }

        public virtual string OrderText { get; set; }

        public virtual string Administrator { get; set; }
    }
}
