namespace EMRS.DataModel
{
    /// <summary>
    /// 诊断类别: 值为 DIAGNOSIS_TYPE 的一位代码字符。
    /// </summary>
    public enum IHDEnumDiagnosisType
    {
    }
}
