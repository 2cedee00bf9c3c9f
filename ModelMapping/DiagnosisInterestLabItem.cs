/*
 * A row whose only content is its key: a diagnosis description and a lab item name.
 */
namespace ModelMapping
{
    /// <summary>
    /// 诊断关注检验项目 DIAGNOSIS_INTEREST_LAB_ITEM
    /// </summary>
    public class DiagnosisInterestLabItem
    {
        public virtual DiagnosisInterestLabItemId Id { get; set; }
    }
}
