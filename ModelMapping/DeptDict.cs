namespace ModelMapping
{
    /// <summary>
    /// 科室字典 DEPT_DICT
    /// </summary>
    public class DeptDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string DeptCode { get; set; }

        public virtual string DeptName { get; set; }

        public virtual string DeptAlias { get; set; }

        public virtual decimal? ClinicAttr { get; set; }

        public virtual decimal? OutpOrInp { get; set; }

        public virtual decimal? InternalOrSergery { get; set; }

        public virtual string InputCode { get; set; }
    }
}
