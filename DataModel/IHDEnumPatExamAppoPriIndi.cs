namespace EMRS.DataModel
{
    /// <summary>
    /// 检查优先标志: the number of PRIORITY_INDICATOR. The code names no member.
    /// </summary>
    public enum IHDEnumPatExamAppoPriIndi
    {
    }
}
