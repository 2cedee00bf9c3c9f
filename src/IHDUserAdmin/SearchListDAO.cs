/*
 * Runs query strings built elsewhere on the NHibernate session and copies the rows, by column
 * position, into user, role and right objects. Methods that fill one object either take the first
 * row or let later rows overwrite earlier ones. List methods append one object per row and return
 * the list's full count. Each string must match the call that runs it: CreateQuery takes HQL and
 * CreateSQLQuery takes native SQL.
 */
using System.Collections;

using EMRS.DataModel;

using ModelMapping;

using NHibernate;


namespace DataDeal.IHDUserAdmin
{
    /// <summary>
    /// Runs the user, role and right lookups that SearchListRules builds and fills the data model
    /// from the rows.
    /// </summary>
    public class SearchListDAO : BaseDAO
    {
        public SearchListDAO(ISession session) : base(session) { }

        /// <summary>
        /// 判断某用户是否有某应用进程权限：有授权记录时取其权限，否则为未授权
        /// </summary>
        public int IsUserGrantByApp(string strHql, ref IHDEnumAppGranted eGrants)
        {
            int nResult = 0;
            IList lst = session.CreateQuery(strHql).List();
            // The value is set before the row check, so an empty result still hands back
            // NotGranted, with a return of 0.
            eGrants = IHDEnumAppGranted.NotGranted;
            if (lst.Count > 0)
            {
                // Only the first value of the first row is read, converted to int and mapped to
                // the enum. A null mapping falls back to NotGranted, yet the method still returns
                // 1 because a row existed.
                eGrants = DataTransactionMethod.GetEnumValue<IHDEnumAppGranted>(DataTransactionMethod.GetIntValue(lst[0])) ?? IHDEnumAppGranted.NotGranted;
                nResult = 1;
            }
            return nResult;
        }

        /// <summary>
        /// 获取用户资料(科室+用户)
        /// </summary>
        public int GetUserInfo(string strSql, ref IHDUserInfo clsUserInfo)
        {
            int nResult = 0;
            IList lst = session.CreateSQLQuery(strSql).List();
            // Each row overwrites the same four fields, so with several rows the last one wins.
            // With no rows the object stays as passed and 0 is returned. clsUserInfo must not be
            // null.
            foreach (IList itm in lst)
            {
                clsUserInfo.strDeptCode = DataTransactionMethod.GetStrValue(itm[0]);
                clsUserInfo.strDeptName = DataTransactionMethod.GetStrValue(itm[1]);
                clsUserInfo.strUserID = DataTransactionMethod.GetStrValue(itm[2]);
                clsUserInfo.strUserName = DataTransactionMethod.GetStrValue(itm[3]);
                nResult = 1;
            }
            return nResult;
        }

        /// <summary>
        /// 获取用户的应用权限：权限，应用
        /// </summary>
        public int GetUserAppGrants(string strHql, ref IHDGrantsList clsListGrants)
        {
            int nResult = 0;
            IList lst = session.CreateQuery(strHql).List();
            IHDGrants clsGrants;
            foreach (IList itm in lst)
            {
                clsGrants = new IHDGrants();
                clsGrants.eCapability = DataTransactionMethod.GetEnumValue<IHDEnumAppGranted>(DataTransactionMethod.GetIntValue(itm[0]));
                clsGrants.strApplication = DataTransactionMethod.GetStrValue(itm[1]);
                clsListGrants.Add(clsGrants);
            }
            // The count covers the whole list, so entries the caller added earlier are included;
            // for example, 2 existing entries plus 3 rows returns 5.
            nResult = clsListGrants.Count;
            return nResult;
        }

        /// <summary>
        /// 获取用户的角色：角色，角色名，类别，类别名，级别，优先级，科室，科室名
        /// </summary>
        public int GetRolesOfUser(string strSql, ref IHDRoleOfUserInfoList clsListRoleOfUser)
        {
            int nResult = 0;
            IList lst = session.CreateSQLQuery(strSql).List();
            IHDRoleOfUserInfo clsRole;
            foreach (IList itm in lst)
            {
                clsRole = new IHDRoleOfUserInfo();
                clsRole.strRoleID = DataTransactionMethod.GetStrValue(itm[0]);
                clsRole.strRoleName = DataTransactionMethod.GetStrValue(itm[1]);
                clsRole.strClassID = DataTransactionMethod.GetStrValue(itm[2]);
                clsRole.strClassName = DataTransactionMethod.GetStrValue(itm[3]);
                // Grade and priority go through GetIntValue; every other column is read as a
                // string.
                clsRole.nGrade = DataTransactionMethod.GetIntValue(itm[4]);
                clsRole.nPriority = DataTransactionMethod.GetIntValue(itm[5]);
                clsRole.strUserDept = DataTransactionMethod.GetStrValue(itm[6]);
                clsRole.strDeptName = DataTransactionMethod.GetStrValue(itm[7]);
                clsListRoleOfUser.Add(clsRole);
            }
            // This is the same whole-list count as in GetUserAppGrants.
            nResult = clsListRoleOfUser.Count;
            return nResult;
        }

        /// <summary>
        /// 获取用户的权限明细：权限，类别，有效
        /// </summary>
        public int GetAllRightOfUser(string strSql, ref IHDRightOfUserInfoList clsListRight)
        {
            int nResult = 0;
            IList lst = session.CreateSQLQuery(strSql).List();
            IHDRightOfUserInfo clsRight;
            foreach (IList itm in lst)
            {
                clsRight = new IHDRightOfUserInfo();
                clsRight.eRightID = DataTransactionMethod.GetEnumValue<IHDEnumRightItem>(DataTransactionMethod.GetIntValue(itm[0]));
                clsRight.strClassID = DataTransactionMethod.GetStrValue(itm[1]);
                // Only a stored 1 counts as valid; 0, 2 or any other number gives false.
                clsRight.bValid = DataTransactionMethod.GetIntValue(itm[2]) == 1;
                clsListRight.Add(clsRight);
            }
            nResult = clsListRight.Count;
            return nResult;
        }

        /// <summary>
        /// 获取用户某权限的开关：有有效的权限记录时为开，否则为关
        /// </summary>
        public int GetRightOfUser(string strSql, ref bool bEnabled)
        {
            int nResult = 0;
            IList lst = session.CreateSQLQuery(strSql).List();
            bEnabled = false;
            // Each row here is a single value, not an object array. Any row equal to 1 turns the
            // switch on, and later rows never turn it off; for example, rows 0 and 1 give true.
            // The result is 1 whenever a row exists, even if bEnabled stays false.
            foreach (object valid in lst)
            {
                if (DataTransactionMethod.GetIntValue(valid) == 1)
                    bEnabled = true;
                nResult = 1;
            }
            return nResult;
        }

        /// <summary>
        /// 获取用户的主角色：优先级，角色，角色名，级别，类别，类别名，科室，科室名
        /// </summary>
        public int GetPrimaryRole(string strSql, ref IHDRoleOfUserInfo clsRoleOfUserInfo)
        {
            int nResult = 0;
            IList lst = session.CreateSQLQuery(strSql).List();
            if (lst.Count > 0)
            {
                // Only the first row is used, so the query's ordering decides which role is
                // primary. The column order differs from GetRolesOfUser: priority comes first and
                // grade fourth.
                IList itm = (IList)lst[0];
                clsRoleOfUserInfo.nPriority = DataTransactionMethod.GetIntValue(itm[0]);
                clsRoleOfUserInfo.strRoleID = DataTransactionMethod.GetStrValue(itm[1]);
                clsRoleOfUserInfo.strRoleName = DataTransactionMethod.GetStrValue(itm[2]);
                clsRoleOfUserInfo.nGrade = DataTransactionMethod.GetIntValue(itm[3]);
                clsRoleOfUserInfo.strClassID = DataTransactionMethod.GetStrValue(itm[4]);
                clsRoleOfUserInfo.strClassName = DataTransactionMethod.GetStrValue(itm[5]);
                clsRoleOfUserInfo.strUserDept = DataTransactionMethod.GetStrValue(itm[6]);
                clsRoleOfUserInfo.strDeptName = DataTransactionMethod.GetStrValue(itm[7]);
                nResult = 1;
            }
            return nResult;
        }
    }
}
