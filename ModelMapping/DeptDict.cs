namespace ModelMapping
{
    /// <summary>
    /// DEPT_DICT: 科室字典.
    /// </summary>
    public class DeptDict
    {
        public virtual string DeptCode { get; set; }

        public virtual string DeptName { get; set; }
    }
}
