namespace EMRS.DataModel
{
    /// <summary>
    /// 活动关联的一端: whether an act ID is searched as the source or as the target of a link
    /// (ActLinkRules.GetActLinkList; no column holds it).
    /// </summary>
    public enum IHDEnumActorLabel
    {
        enumSourceActID = 0,
        enumTargetActID = 1
    }
}
