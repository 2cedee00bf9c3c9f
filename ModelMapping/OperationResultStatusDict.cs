/*
 * Maps one OPERATION_RESULT_STATUS_DICT row: serial number, result status code and name, and input
 * code, each nullable.
 */
namespace ModelMapping
{
    /// <summary>
    /// OPERATION_RESULT_STATUS_DICT
    /// </summary>
    public class OperationResultStatusDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string OperationResultStatusCode { get; set; }

        public virtual string OperationResultStatusName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
