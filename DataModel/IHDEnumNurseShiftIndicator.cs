namespace EMRS.DataModel
{
    /// <summary>
    /// 护理交接班指征: the value of a member is the number of NURSE_SHIFT_INDICATOR (no code names a member).
    /// </summary>
    public enum IHDEnumNurseShiftIndicator
    {
    }
}
