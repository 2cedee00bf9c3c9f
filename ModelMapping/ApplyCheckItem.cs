/*
 * Maps APPLY_CHECK_ITEM: the result of one check name within an apply number, plus the patient id.
 */
namespace ModelMapping
{
    /// <summary>
    /// 申请单检验项目 APPLY_CHECK_ITEM
    /// </summary>
    public class ApplyCheckItem
    {
        public virtual ApplyCheckItemId Id { get; set; }

        public virtual string CheckResult { get; set; }

        public virtual string PatientId { get; set; }
    }
}
