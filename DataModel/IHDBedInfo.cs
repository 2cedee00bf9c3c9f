/*
 * Describes one bed by number, room, ward and department. Its sex type, approved type and status
 * are single nullable chars, and its class is a string code. Display names for the approved type,
 * class and sex type sit beside those codes.
 */
namespace EMRS.DataModel
{
    public class IHDBedInfo
    {
        public int? nBedNo { get; set; }

        public string strRoomNo { get; set; }

        public string strWardCode { get; set; }

        public string strDeptCode { get; set; }

        public char? chBedSexType { get; set; }

        public string strBedClass { get; set; }

        public char? chBedApprovedType { get; set; }

        public char? chBedStatus { get; set; }

        public string strBedLabel { get; set; }

        public string strBedApprovedTypeName { get; set; }

        public string strBedClassName { get; set; }

        public string strBedSexTypeName { get; set; }
    }
}
