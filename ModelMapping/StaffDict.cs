/*
 * Holds one staff member: employee number, name, input code, job, title and user name.
 */
namespace ModelMapping
{
    /// <summary>
    /// STAFF_DICT: the staff.
    /// </summary>
    public class StaffDict
    {
        /// <summary>
        /// Has the same name and string type as StaffVsGroupId.EmpNo.
        /// </summary>
        public virtual string EmpNo { get; set; }

        public virtual string Name { get; set; }

        public virtual string InputCode { get; set; }

        public virtual string Job { get; set; }

        public virtual string Title { get; set; }

        public virtual string UserName { get; set; }
    }
}
