namespace EMRS.DataModel
{
    /// <summary>
    /// 用户角色: the number of the role column (no code names a member).
    /// </summary>
    public enum IHDEnumRoleClass
    {
    }
}
