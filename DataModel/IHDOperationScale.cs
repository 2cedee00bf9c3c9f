/*
 * Dictionary entry pairing a nullable operation-scale enum value with its name, input code and
 * serial number.
 */
namespace EMRS.DataModel
{
    public class IHDOperationScale
    {
        public IHDEnumOperationScale? eOperationScale { get; set; }

        public int? nSerialNo { get; set; }

        public string strInputCode { get; set; }

        public string strOperationScaleName { get; set; }
    }
}
