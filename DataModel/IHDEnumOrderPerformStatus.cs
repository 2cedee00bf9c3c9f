namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱执行状态: the one-character code of the perform status, each member's value its character.
    /// </summary>
    public enum IHDEnumOrderPerformStatus
    {
    }
}
