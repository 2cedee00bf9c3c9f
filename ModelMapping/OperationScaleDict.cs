/*
 * Maps one OPERATION_SCALE_DICT row: serial number, scale code and name, and input code, all
 * optional.
 */
namespace ModelMapping
{
    /// <summary>
    /// OPERATION_SCALE_DICT
    /// </summary>
    public class OperationScaleDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string OperationScaleCode { get; set; }

        public virtual string OperationScaleName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
