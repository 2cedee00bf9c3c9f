namespace EMRS.DataModel
{
    /// <summary>
    /// 长期/临时医嘱标志: the value of a member is the character of REPEAT_INDICATOR, '0' or '1' (no code names a member).
    /// </summary>
    public enum IHDEnumOrderRepeatIndicator
    {
    }
}
