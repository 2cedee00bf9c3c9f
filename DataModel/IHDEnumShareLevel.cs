namespace EMRS.DataModel
{
    /// <summary>
    /// 共享级别: the one-character SHARE_LEVEL code of a template.
    /// </summary>
    public enum IHDEnumShareLevel
    {
        个人 = '1',
        病区 = '2',
        科室 = '3'
    }
}
