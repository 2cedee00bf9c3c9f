/*
 * Dictionary entry pairing a nullable result-status enum value with its display name, input code
 * and serial number.
 */
namespace EMRS.DataModel
{
    public class IHDOperationResultStatus
    {
        public IHDEnumOperationResultStatus? eOperationSResultStatus { get; set; }

        public int? nSerialNo { get; set; }

        public string strInputCode { get; set; }

        public string strOperationResultStatusName { get; set; }
    }
}
