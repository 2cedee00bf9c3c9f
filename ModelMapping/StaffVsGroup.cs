namespace ModelMapping
{
    /// <summary>
    /// 人员与组对照 STAFF_VS_GROUP
    /// </summary>
    public class StaffVsGroup
    {
        public virtual StaffVsGroupId Id { get; set; }
    }
}
