namespace ModelMapping
{
    /// <summary>
    /// The key of STAFF_VS_GROUP.
    /// </summary>
    public class StaffVsGroupId : CompositeKey
    {
        public virtual string EmpNo { get; set; }

        public virtual string GroupClass { get; set; }

        public virtual string GroupCode { get; set; }
    }
}
