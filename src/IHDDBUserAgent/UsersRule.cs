/*
 * Finds the user that belongs to a database login name by loading Users through the IDAO with a
 * single dbuser criterion. The result is exposed as the entity, as its UserId, or as a 0/1 flag
 * with a ref string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EMRS.DataModel;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// T10IHDUSERS 的规则类
    /// </summary>
    public class UsersRule : CIHDDBBase, IUsersRule, IValidatenable<IUsersValidater>
    {
        private IDAO<ModelMapping.Users> _dao = null;
        private IUsersValidater _validater = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">一个IUsersDAO对象</param>
        public UsersRule(IDAO<ModelMapping.Users> dao)
        {
            _dao = dao;
        }
        public UsersRule(IDAO<ModelMapping.Users> dao, IUsersValidater validater)
            : this(dao)
        {
            _validater = validater;
        }
        public void SetValidate(IUsersValidater validateClass)
        {
            _validater = validateClass;
        }
        /// <summary>
        /// 通过访问数据库用户获取工号。
        /// </summary>
        /// <param name="strDBUser">访问数据库的用户名</param>
        /// <param name="strUserId">用户工号</param>
        /// <returns>
        /// 返回1：获取到工号
        /// </returns>
        public int GetUserIdByDBUser(string strDBUser, ref string strUserId)
        {
            int iRet = 0;
            try
            {
                strUserId = GetUserIdByDBUser(strDBUser);
                //此方法已经表明，不是用1表明一切正常。也不能在此处记录日志，改为先判断。
                if (!string.IsNullOrEmpty(strUserId))
                    iRet = 1;
            }
            catch (Exception ex)
            {
                // Any exception, including the invalid-parameter one from GetUser, is logged and
                // rethrown as CIHDDBException.
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }            
            // Returns 0 both when no user matches and when the user's UserId is empty.
            return iRet;
        }

        public string GetUserIdByDBUser(string strDBUser)
        {
            ModelMapping.Users tUser = GetUser(strDBUser);
            // An empty string stands for no matching user.
            return (tUser == null) ? "" : tUser.UserId;
        }

        public ModelMapping.Users GetUser(string dbUser)
        {
            // A null or empty login name is rejected before any query is made.
            if (string.IsNullOrEmpty(dbUser))
                throw new CIHDDBInvalidParamExp("dbUser");
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("dbuser", dbUser);
            IList<ModelMapping.Users> users = _dao.Load(dict);
            // Only the first match is returned; with no match the result is null.
            return (users == null || users.Count <= 0) ? null : users[0];
        }
    }
}
