namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱单类型: the number of ORDER_SHEET_TYPE.
    /// </summary>
    public enum IHDEnumOrderSheetType
    {
    }
}
