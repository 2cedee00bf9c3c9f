namespace EMRS.DataModel
{
    /// <summary>
    /// 收费项目类别: 值为 ITEM_CLASS 的一位代码字符。
    /// </summary>
    public enum IHDEnumChargeItemClass
    {
    }
}
