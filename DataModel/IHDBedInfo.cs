namespace EMRS.DataModel
{
    /// <summary>
    /// 床位信息
    /// </summary>
    public class IHDBedInfo
    {
        public string strWardCode { get; set; }
        public int? nBedNo { get; set; }
        public string strBedLabel { get; set; }
        public string strRoomNo { get; set; }
        public string strDeptCode { get; set; }
        public string strBedClass { get; set; }
        public char? chBedApprovedType { get; set; }
        public char? chBedSexType { get; set; }
        public char? chBedStatus { get; set; }
    }
}
