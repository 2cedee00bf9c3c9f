namespace EMRS.DataModel
{
    /// <summary>
    /// 自动更新级别: the policy value is the level's number.
    /// </summary>
    public enum IHDEnumSystemUpdateLevel
    {
    }
}
