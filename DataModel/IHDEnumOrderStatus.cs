namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱状态: the value of a member is the character of the one-letter ORDER_STATUS code, such as '2' (no code names a member).
    /// </summary>
    public enum IHDEnumOrderStatus
    {
    }
}
