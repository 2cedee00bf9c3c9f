namespace EMRS.DataModel
{
    /// <summary>
    /// 手术分类: the value of a member is the character of the one-letter OPERATION_CLASS code (no code names a member).
    /// </summary>
    public enum IHDEnumOperationClass
    {
    }
}
