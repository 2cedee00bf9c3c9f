/*
 * Looks up a user ID from a database user name and a plain-text password through the injected DAO.
 * The password is hashed, and both values go into a query that joins the user table to the
 * password table on DbUser. The DAO's string result decides the return code.
 */
using System;
using EMRS.DataModel;
using ModelMapping;
using System.Windows.Forms;

namespace DataDeal.IHDDBUserAgent
{
    public class UserAndUsersPasswordRule : CIHDDBBase, IUserAndUsersPasswordRule
    {
        IUserAndUsersPasswordDAO _dao = null;

        public UserAndUsersPasswordRule(IUserAndUsersPasswordDAO dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 根据DBUSER值获取用户ID
        /// </summary>
        /// <param name="strDBUser">DBUser</param>
        /// <param name="strUserId">用户ID</param>
        /// <returns>0-找不到数据; 1-找到数据</returns>
        public int GetUserIdByDBUsers(string strDBUser, string strPwd, ref string strUserId)
        {
            int nRet = 0;
            try
            {
                // The parameter checks sit inside the try, so an empty name or password is logged
                // and reaches the caller wrapped in CIHDDBException.
                if (strDBUser == null || strDBUser == string.Empty)
                    throw new CIHDDBInvalidParamExp("strDBUser");
                if (strPwd == null || strPwd == string.Empty)
                    throw new CIHDDBInvalidParamExp("strPwd");

                //对密码进行加密
                string pwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(strPwd, "sha1");
                // The name is upper-cased by the database, so "abc" and "ABC" match the same row;
                // single quotes are doubled, turning o'k into o''k.
                string strHQL = "select {0} from {1},{2} where {3}=upper('" + strDBUser.Replace("'", "''") + "') and {4}={5} and {6}='" + pwd + "'";
                strHQL = IHDFormatSQL.FormatSQL(strHQL, "a.UserId", "Users a", "UsersPassword b", "a.DbUser", "a.DbUser", "b.DbUser", "b.UserPwd");

                // strUserId takes the DAO result even when that result is empty, and only a
                // non-empty value makes the return 1.
                strUserId = _dao.GetUsers(strHQL);
                if (!string.IsNullOrEmpty(strUserId))
                {
                    nRet = 1;
                }

            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRet;
        }

    }
}
