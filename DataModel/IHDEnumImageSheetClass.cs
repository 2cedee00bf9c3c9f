namespace EMRS.DataModel
{
    /// <summary>
    /// 护理记录单类别: 普通病人或特殊病人 (NURSERECORD_TYPE, a number).
    /// </summary>
    public enum IHDEnumImageSheetClass
    {
        Normal,
        Special
    }
}
