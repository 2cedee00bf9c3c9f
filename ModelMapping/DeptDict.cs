namespace ModelMapping
{
    /// <summary>
    /// 科室字典 DEPT_DICT
    /// </summary>
    public class DeptDict
    {
        public virtual string DeptCode { get; set; }

        public virtual string DeptName { get; set; }
    }
}
