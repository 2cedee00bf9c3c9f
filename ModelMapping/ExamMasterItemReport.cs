namespace ModelMapping
{
    /// <summary>
    /// 检查报告 EXAM_MASTER_ITEM_REPORT
    /// </summary>
    public class ExamMasterItemReport
    {
        public virtual decimal? ReportNo { get; set; }
    }
}
