/*
 * Four strings: department code and name, user ID and user name.
 */
namespace EMRS.DataModel
{
    public class IHDUserInfo
    {
        public string strDeptCode { get; set; }

        public string strDeptName { get; set; }

        public string strUserID { get; set; }

        public string strUserName { get; set; }
    }
}
