/*
 * Role row: role ID and name, class ID and name, department code and name, plus nullable integer
 * grade and priority.
 */
namespace EMRS.DataModel
{
    public class IHDRoleOfUserInfo
    {
        public string strRoleID { get; set; }

        public string strRoleName { get; set; }

        public string strClassID { get; set; }

        public string strClassName { get; set; }

        public int? nGrade { get; set; }

        public int? nPriority { get; set; }

        public string strUserDept { get; set; }

        public string strDeptName { get; set; }
    }
}
