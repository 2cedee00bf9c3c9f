namespace EMRS.DataModel
{
    /// <summary>
    /// 信息内容类型: the number of CONTENT_TYPE (no code names a member).
    /// </summary>
    public enum IHDEnumContentType
    {
    }
}
