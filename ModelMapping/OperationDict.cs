/*
 * Maps one OPERATION_DICT row that pairs an operation code with its name and scale, all strings.
 */
namespace ModelMapping
{
    /// <summary>
    /// OPERATION_DICT
    /// </summary>
    public class OperationDict
    {
        public virtual string OperationCode { get; set; }

        public virtual string OperationName { get; set; }

        public virtual string OperationScale { get; set; }
    }
}
