namespace EMRS.DataModel
{
    /// <summary>
    /// 计价项目类别: the one-letter code of ITEM_CLASS (each member's value is its letter).
    /// </summary>
    public enum IHDEnumChargeItemClass
    {
    }
}
