/*
 * Looks up Users joined to UsersPassword on DbUser through an NHibernate session. The generic DAO
 * members all throw NotSupportedException, so only the two GetUsers overloads run queries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;
using EMRS.DataModel;
using NHibernate;

namespace DataDeal.IHDDBUserAgent
{
    public class UserAndUsersPasswordDAO : BaseDAO, IUserAndUsersPasswordDAO
    {
        private const string _select = "select m from Users m,UsersPassword n where m.DbUser=n.DbUser";

        public UserAndUsersPasswordDAO(ISession session)
            : base(session)
        { }


        #region IDAO<IList> 成员

        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        public IList<IList> Load(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        public IList Save(IList entity)
        {
            throw new NotSupportedException();
        }

        public IList Update(IList entity)
        {
            throw new NotSupportedException();
        }

        public void Del(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        public void Del(IList entity)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IUserAndUsersPasswordDAO 成员

        public Users GetUsers(string strDBUser, string strPwd)
        {
            // 注意大小写
            const string _select = "select m from Users m,UsersPassword n " +
                                   "where m.DbUser=n.DbUser and m.DbUser=:dbuser and n.UserPwd=:userpwd";
            // The user name and password are bound as named parameters; UniqueResult gives null
            // when no row matches and throws when more than one does.
            IQuery q=session.CreateQuery(_select);
            q.SetString("dbuser", strDBUser);
            q.SetString("userpwd", strPwd);
            return q.UniqueResult<Users>();
        }

        public string GetUsers(string strHql)
        {
            // Runs the caller's HQL as given and returns the first row only if it is a string; an
            // empty result, or a first row of another type, gives null.
            IList list = session.CreateQuery(strHql).List();
            if (list != null && list.Count > 0)
            {
                return list[0] as string;
            }
            return null;
        }
        #endregion
    }
}
