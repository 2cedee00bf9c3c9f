namespace EMRS.DataModel
{
    /// <summary>
    /// 手术顺利情况指征: the value of a member is the number of SMOOTH_INDICATOR (no code names a member).
    /// </summary>
    public enum IHDEnumSmoothIndicator
    {
    }
}
