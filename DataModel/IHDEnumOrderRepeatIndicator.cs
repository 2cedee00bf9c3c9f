namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱长期临时标志 (ORDERS.REPEAT_INDICATOR): 0 临时, 1 长期.
    /// </summary>
    public enum IHDEnumOrderRepeatIndicator
    {
        Temporary = 0,
        LongTerm = 1
    }
}
