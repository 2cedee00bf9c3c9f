namespace EMRS.DataModel
{
    /// <summary>
    /// 隔离指征: the value of a member is the number of ISOLATION_INDICATOR (no code names a member).
    /// </summary>
    public enum IHDEnumIsolationIndicator
    {
    }
}
