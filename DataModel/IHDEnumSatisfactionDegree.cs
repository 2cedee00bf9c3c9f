namespace EMRS.DataModel
{
    /// <summary>
    /// 满意度: the value of a member is the number of SATISFACTION_DEGREE (no code names a member).
    /// </summary>
    public enum IHDEnumSatisfactionDegree
    {
    }
}
