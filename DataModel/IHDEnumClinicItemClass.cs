namespace EMRS.DataModel
{
    /// <summary>
    /// 诊疗项目类别: 值为 ITEM_CLASS 的一位代码字符。
    /// </summary>
    public enum IHDEnumClinicItemClass
    {
    }
}
