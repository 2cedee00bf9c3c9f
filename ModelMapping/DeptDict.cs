namespace ModelMapping
{
    /// <summary>
    /// DEPT_DICT: the departments.
    /// </summary>
    public class DeptDict
    {
        public virtual string DeptCode { get; set; }

        public virtual string DeptName { get; set; }
    }
}
