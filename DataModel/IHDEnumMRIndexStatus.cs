namespace EMRS.DataModel
{
    /// <summary>
    /// 病案状态: the one-letter code of MR_INDEX.MR_STATUS, read and written as a character. The code names no member.
    /// </summary>
    public enum IHDEnumMRIndexStatus
    {
    }
}
