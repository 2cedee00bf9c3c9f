namespace ModelMapping
{
    /// <summary>
    /// 护理执行科室字典 CARE_PERFORM_DEPT_DICT
    /// </summary>
    public class CarePerformDeptDict
    {
        public virtual string PerformDept { get; set; }
    }
}
