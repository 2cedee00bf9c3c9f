namespace EMRS.DataModel
{
    /// <summary>
    /// 长期临时标志: the number of REPEAT_INDICATOR.
    /// </summary>
    public enum IHDEnumOrderRepeatIndicator
    {
    }
}
