namespace EMRS.DataModel
{
    /// <summary>
    /// 随访状态: 值为 FOLLOWUP_VISIT_STATE 的一位代码字符。
    /// </summary>
    public enum IHDEnumFollowupVisitStatus
    {
    }
}
