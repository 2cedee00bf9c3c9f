namespace EMRS.DataModel
{
    /// <summary>
    /// 打印标志: the number of PRINT_INDICATOR (LAB_TEST_MASTER). The code names no member.
    /// </summary>
    public enum IHDEnumPrintIndicator
    {
    }
}
