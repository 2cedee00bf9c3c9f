namespace EMRS.DataModel
{
    /// <summary>
    /// 长期/临时医嘱标志 (ORDERS.REPEAT_INDICATOR, a number column): 0 临时, 1 长期.
    /// </summary>
    public enum IHDEnumOrderRepeatIndicator
    {
        Temporary = 0,
        LongTerm = 1
    }
}
