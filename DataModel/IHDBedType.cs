/*
 * One bed type entry: the type as an IHDEnumBedType value, with a serial number, a name and an
 * input code.
 */
namespace EMRS.DataModel
{
    public class IHDBedType
    {
        public IHDEnumBedType? eBedType { get; set; }

        public int? nSerialNo { get; set; }

        public string strBedTypeName { get; set; }

        public string strInputCode { get; set; }
    }
}
