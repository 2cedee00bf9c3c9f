using System;
using System.Collections.Generic;
using System.Web;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;
using System.Web.Security;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
	/// 用户认证的逻辑类
	/// </summary>
	public class UsersPasswordRule : CIHDDBBase, IUsersPasswordRule, IValidatenable<IUsersPasswordValidater>
	{
		private IUsersPasswordDAO _dao = null;
		private IUsersPasswordValidater _validater = null;
		/// <summary>
		/// 构造函数
		/// </summary>		
		/// <param name="dao">
		/// 用户数据访问类的对象的引用 IUsersPasswordDAO
		/// </param>
        public UsersPasswordRule(IDAO<UsersPassword> dao)
		{
			// The as cast gives null when dao does not implement IUsersPasswordDAO. ChangePwd then
			// fails at _dao.Load.
			_dao = dao as IUsersPasswordDAO;
		}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">用户数据访问类的对象的引用 IUsersPasswordDAO</param>
        /// <param name="validateClass">用户认证有效性检查的类的对象的引用
        ///                             IUsersPasswordValidater</param>
        public UsersPasswordRule(IDAO<UsersPassword> dao, IUsersPasswordValidater validateClass)
            : this(dao)
        {
            _validater = validateClass;
        }
        /// <summary>
		/// 设置用户认证有效性检查类的对象的引用
		/// </summary>
		/// <param name="validateClass">
		/// 用户认证有效性检查的类的对象的引用 IUsersPasswordValidater
		/// </param>
		public void SetValidate(IUsersPasswordValidater validateClass)
		{
            _validater = validateClass;
		}//public void SetValidate(IUsersPasswordValidater validateClass)

        /// <summary>
        /// 修改数据库用户密码
        /// </summary>
        /// <param name="strDBUser">数据库用户</param>
        /// <param name="strPwd">用户密码</param>
        /// <returns>影响行数 0成功 非0失败</returns>
        public int ChangePwd(string strDBUser, string strPwd)
        {
            int nReturn = 0;
            try
            {
                // These checks run inside the try, so an invalid argument reaches the caller
                // logged and wrapped in CIHDDBException.
                if ((strDBUser == null) || (strDBUser == string.Empty))
                    throw new CIHDDBInvalidParamExp("strDBUser");
                if ((strPwd == null) || (strPwd == string.Empty))
                    throw new CIHDDBInvalidParamExp("strPwd");
                // The stored value is the hex SHA-1 digest from FormsAuthentication. Any check
                // against UserPwd must hash the same way.
                string strEncrypt = FormsAuthentication.HashPasswordForStoringInConfigFile(strPwd, "sha1"); ;
                var wheres = new Dictionary<string, object>() { { "dbuser", strDBUser } };
                // Every row matching "dbuser" gets the same digest.
                IList<UsersPassword> usersObjList = _dao.Load(wheres);
                foreach (UsersPassword row in usersObjList)
                {
                    row.UserPwd = strEncrypt;
                    _dao.Update(row);
                } 
                // Returns 1 when at least one row was updated, and 0 when no row matched the user.
                return nReturn =(usersObjList!=null && usersObjList.Count>0)? 1 : 0;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }//public int ChangePwd(string strDBUser, string strPwd)
    }//public class UsersPasswordRule : CIHDDBBase, IUsersPasswordRule, IValidatenable<IUsersPasswordValidater>
}//namespace DataDeal.IHDDBUserAgent
