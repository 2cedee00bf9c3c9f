/*
 * Maps ADT_LOG: AdtLogId identifies each action, and DeptCode is its only other property.
 */
namespace ModelMapping
{
    /// <summary>
    /// ADT_LOG: 病人状态动作记录
    /// </summary>
    public class AdtLog
    {
        public virtual AdtLogId Id { get; set; }

        public virtual string DeptCode { get; set; }
    }
}
