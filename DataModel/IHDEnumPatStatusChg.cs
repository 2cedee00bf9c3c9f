namespace EMRS.DataModel
{
    /// <summary>
    /// 病人状态变化动作: the value of a member is the character of the one-letter ADT_LOG.ACTION code, such as 'C' (no code names a member).
    /// </summary>
    public enum IHDEnumPatStatusChg
    {
    }
}
