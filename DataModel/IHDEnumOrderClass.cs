namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱类别: the one-letter code of ORDER_CLASS (e.g. 'E', 'F', 'Z'), each member's value its letter.
    /// </summary>
    public enum IHDEnumOrderClass
    {
    }
}
