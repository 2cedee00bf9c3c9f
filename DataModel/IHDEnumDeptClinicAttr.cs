namespace EMRS.DataModel
{
    /// <summary>
    /// 科室临床属性: the value of a member is the number in DEPT_DICT.CLINIC_ATTR (no code names a member).
    /// </summary>
    public enum IHDEnumDeptClinicAttr
    {
    }
}
