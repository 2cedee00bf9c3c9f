namespace EMRS.DataModel
{
    /// <summary>
    /// 标准项目标志: the number of STD_INDICATOR (no code names a member).
    /// </summary>
    public enum IHDEnumStdIndicator
    {
    }
}
