namespace EMRS.DataModel
{
    /// <summary>
    /// 急诊指征: the value of a member is the number of EMERGENCY_INDICATOR (no code names a member).
    /// </summary>
    public enum IHDEnumEmergencyIndicator
    {
    }
}
