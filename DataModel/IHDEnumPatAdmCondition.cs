namespace EMRS.DataModel
{
    /// <summary>
    /// 入院病情: the value of a member is the character of the one-letter PATIENT_CONDITION code (no code names a member).
    /// </summary>
    public enum IHDEnumPatAdmCondition
    {
    }
}
