/*
 * Pairs a department code with a ward code; no key class is defined.
 */
namespace ModelMapping
{
    /// <summary>
    /// 科室病区对照 DEPT_VS_WARD
    /// </summary>
    public class DeptVsWard
    {
        public virtual string DeptCode { get; set; }

        public virtual string WardCode { get; set; }
    }
}
