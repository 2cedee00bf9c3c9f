namespace EMRS.DataModel
{
    /// <summary>
    /// 计价标志: the number of BILLING_INDICATOR (LAB_TEST_MASTER). The code names no member.
    /// </summary>
    public enum IHDEnumBillingIndicator
    {
    }
}
