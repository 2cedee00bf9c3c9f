namespace EMRS.DataModel
{
    /// <summary>
    /// 护理等级: the one-character code of NURSING_CLASS, each member's value its character.
    /// </summary>
    public enum IHDEnumNursingClass
    {
    }
}
