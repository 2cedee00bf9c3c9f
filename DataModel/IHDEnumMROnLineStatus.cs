namespace EMRS.DataModel
{
    /// <summary>
    /// 在线病历状态: the one-letter code of MR_ON_LINE.STATUS, read and written as a character. The code names no member.
    /// </summary>
    public enum IHDEnumMROnLineStatus
    {
    }
}
