namespace EMRS.DataModel
{
    /// <summary>
    /// 计价标志: the number of the CHARGE_INDICATOR column.
    /// </summary>
    public enum IHDEnumChargeIndicator
    {
    }
}
