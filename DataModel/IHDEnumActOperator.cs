namespace EMRS.DataModel
{
    /// <summary>
    /// 活动操作者: ACT_INDEX_TEMP.OPERATOR_ID holds the member's name as text (no code names a member).
    /// </summary>
    public enum IHDEnumActOperator
    {
    }
}
