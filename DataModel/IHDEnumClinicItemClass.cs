namespace EMRS.DataModel
{
    /// <summary>
    /// 诊疗项目类别: the one-letter code of CLINIC_ITEM_NAME_DICT.ITEM_CLASS (e.g. 'E' 处置), each member's value its letter.
    /// </summary>
    public enum IHDEnumClinicItemClass
    {
    }
}
