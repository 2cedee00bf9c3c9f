namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱类别: the value of a member is the character of the one-letter ORDER_CLASS code, such as 'E' or 'F' (no code names a member).
    /// </summary>
    public enum IHDEnumOrderClass
    {
    }
}
