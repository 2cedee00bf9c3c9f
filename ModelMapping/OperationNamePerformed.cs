/*
 * Maps one OPERATION_NAME_PERFORMED row keyed by operation number and item number, giving the
 * operation, its code, its scale and its wound grade.
 */
namespace ModelMapping
{
    /// <summary>
    /// OPERATION_NAME_PERFORMED: 术式登记
    /// </summary>
    public class OperationNamePerformed
    {
        public virtual OperationNamePerformedId Id { get; set; }

        public virtual string Operation { get; set; }

        public virtual string OperationCode { get; set; }

        public virtual string OperationScale { get; set; }

        public virtual string WoundGrade { get; set; }
    }
}
