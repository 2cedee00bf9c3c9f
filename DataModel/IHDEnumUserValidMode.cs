namespace EMRS.DataModel
{
    /// <summary>
    /// 病历用户执业过滤: the policy value false or true.
    /// </summary>
    public enum IHDEnumUserValidMode
    {
        NoFilter = 0,
        Filter = 1
    }
}
