namespace EMRS.DataModel
{
    /// <summary>
    /// 计价标志: the number of CHARGE_INDICATOR. The code names no member.
    /// </summary>
    public enum IHDEnumChargeIndicator
    {
    }
}
