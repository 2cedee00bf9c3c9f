namespace ModelMapping
{
    /// <summary>
    /// STAFF_GROUP_CLASS_DICT: the classes of staff groups.
    /// </summary>
    public class StaffGroupClassDict
    {
        public virtual decimal SerialNo { get; set; }

        public virtual string GroupClass { get; set; }
    }
}
