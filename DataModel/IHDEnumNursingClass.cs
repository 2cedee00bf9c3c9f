namespace EMRS.DataModel
{
    /// <summary>
    /// 护理等级: the value of a member is the character of the one-letter NURSING_CLASS code (no code names a member).
    /// </summary>
    public enum IHDEnumNursingClass
    {
    }
}
