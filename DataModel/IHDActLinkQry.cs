namespace EMRS.DataModel
{
    /// <summary>
    /// 活动关联检索条件: eSourceOrTarget tells on which side of the link lActID stands
    /// </summary>
    public class IHDActLinkQry
    {
        public IHDEnumActorLabel? eSourceOrTarget { get; set; }

        public long? lActID { get; set; }

        public string strLinkCode { get; set; }
    }
}
