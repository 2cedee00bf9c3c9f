namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊住院科室标志: the value of a member is the number in DEPT_DICT.OUTP_OR_INP (no code names a member).
    /// </summary>
    public enum IHDEnumDeptOutpOrInp
    {
    }
}
