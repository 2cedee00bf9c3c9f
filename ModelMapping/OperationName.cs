/*
 * Maps one OPERATION_NAME row: an operation text and scale keyed by an OperationNameId.
 */
namespace ModelMapping
{
    /// <summary>
    /// OPERATION_NAME: 手术名称(已行手术)
    /// </summary>
    public class OperationName
    {
        public virtual OperationNameId Id { get; set; }

        public virtual string Operation { get; set; }

        public virtual string OperationScale { get; set; }
    }
}
