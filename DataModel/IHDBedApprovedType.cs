/*
 * One approved bed type entry: the type as an IHDEnumBedApprovedType value, with its serial
 * number, name and input code.
 */
namespace EMRS.DataModel
{
    public class IHDBedApprovedType
    {
        public IHDEnumBedApprovedType? eBedApprovedType { get; set; }

        public int? nSerialNo { get; set; }

        public string strBedApprovedTypeName { get; set; }

        public string strInputCode { get; set; }
    }
}
