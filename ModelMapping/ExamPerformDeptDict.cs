/*
 * Maps which performing department goes with a given exam class and subclass, as three strings.
 */
namespace ModelMapping
{
    /// <summary>
    /// 检查执行科室字典 EXAM_PERFORM_DEPT_DICT
    /// </summary>
    public class ExamPerformDeptDict
    {
        public virtual string ExamClass { get; set; }

        public virtual string ExamSubClass { get; set; }

        public virtual string PerformDept { get; set; }
    }
}
