/*
 * Four-part key of patient, visit, OperId and OperationNo, so the same OperId can appear with
 * different OperationNo values.
 */
namespace ModelMapping
{
    /// <summary>
    /// The key of OPERATION_NAME.
    /// </summary>
    public class OperationNameId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal OperId { get; set; }

        public virtual decimal OperationNo { get; set; }
    }
}
