/*
 * Builds SQL text for lookups of users, departments, application grants, roles and rights, and
 * hands each finished statement to the SearchListDAO given to the constructor, which runs it and
 * fills the caller's ref argument. Every public query method follows the same path: check the
 * input with the SearchListValidate set through SetValidate, splice the escaped user value into a
 * template, fill the {n} placeholders through IHDFormatSQL.FormatSQL, create the result object if
 * the caller passed null, then call the DAO. SetValidate is the only way the validator gets set,
 * so it must be called before any query method. DAO errors are logged through AddLog and rethrown
 * as CIHDDBException, while validation failures throw a plain Exception carrying the validator's
 * message.
 */
using System;
using EMRS.DataModel;
namespace DataDeal.IHDUserAdmin
{
    /// <summary>
    /// AddLog, which every catch block calls, is not declared here and is reached through the
    /// CIHDDBBase base class.
    /// </summary>
    public class SearchListRules : CIHDDBBase
    {
        /// <summary>
        /// Runs the finished SQL strings and fills the result objects. Set once by the constructor
        /// and shared by every query method.
        /// </summary>
        private SearchListDAO clsSearchListDAO;
        /// <summary>
        /// Consulted first by every query method. It stays null until SetValidate is called, so a
        /// query made before that fails with a NullReferenceException at the CompleteOfValidate
        /// call instead of a validation message.
        /// </summary>
        private SearchListValidate clsSearchListValidate;

        /// <summary>
        /// Only the DAO is supplied here. The validator arrives separately through SetValidate, so
        /// a freshly built instance cannot run queries yet.
        /// </summary>
        public SearchListRules(SearchListDAO clsDAO)
        {
            clsSearchListDAO = clsDAO;
        }

        /// <summary>
        /// Each call replaces the validator used by all later queries, so it can also be used to
        /// swap validation rules between calls.
        /// </summary>
        public void SetValidate(SearchListValidate clsValidate)
        {
            clsSearchListValidate = clsValidate;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside the quoted SQL literal it is
        /// spliced into. For example a'b becomes a''b, and the database reads that back as a'b.
        /// Null is passed through as null, which string concatenation then writes as nothing.
        /// </summary>
        private static string EscapeSql(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 判断某用户是否有某应用进程权限
        /// </summary>
        /// <param name="strUserID"></param>
        /// <param name="strAppName"></param>
        /// <param name="eGrants"></param>
        /// <returns></returns>
        public int IsUserGrantByApp(string strUserID, string strAppName, ref IHDEnumAppGranted eGrants)
        {
            string strError = string.Empty;
            // The two-argument overload checks the user and the application together. When it
            // returns false, strError holds the text thrown in the else branch, and no SQL is
            // built.
            if (clsSearchListValidate.CompleteOfValidate(strUserID, strAppName, ref strError))
            {
                // The user value is compared with Users.DbUser, not Users.UserId, so this method
                // expects the database user name. Both values are escaped before they are placed
                // between quotes.
                string strSQL = "select {0} from {1},{2} where" + " {3} = {4} and {5} ='" + EscapeSql(strUserID) + "' and {6} ='" + EscapeSql(strAppName) + "'";
                // The array entries are listed in placeholder order, and the trailing comments
                // give each entry's index. Adding a placeholder means inserting its entry at the
                // matching position.
                strSQL = IHDFormatSQL.FormatSQL(strSQL, new Object[]{"AppGrants.Id.Capability",//0
                                                                     "AppGrants AppGrants",//1
                                                                     "Users Users",//2
                                                                     "AppGrants.Id.UserId",//3
                                                                     "Users.UserId",//4
                                                                     "Users.DbUser",//5
                                                                     "AppGrants.Id.Application"//6
                }
                    );

                try
                {
                    // eGrants is not reset before the call, so whatever the DAO leaves in it is
                    // what the caller sees.
                    clsSearchListDAO.IsUserGrantByApp(strSQL, ref eGrants);
                }
                catch (Exception e)
                {
                    // The original exception is logged first. The caller then receives a
                    // CIHDDBException built from it rather than the raw database error.
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
                // Every completed lookup returns 1. Failures surface only as exceptions, never as
                // a different return value.
                return 1;
            }
            else
            {
                // Validation failure is reported as a plain Exception, not CIHDDBException, so
                // callers can tell bad input apart from database errors by the exception type.
                throw new Exception(strError);
            }
        }

        /// <summary>
        /// 根据用户编号获取用户资料
        /// </summary>
        /// <param name="strUserID">用户编号</param>
        /// <param name="clsUserInfo">用户信息(科室+用户),用户超级权限,用户数据库名(授时时用)，用户授时权限</param>
        /// <returns></returns>
        public int GetUserInfo(string strUserID, ref IHDUserInfo clsUserInfo)
        {
            string strError = string.Empty;
            // The one-argument overload checks only the user value. The other query methods below
            // use it the same way.
            if (clsSearchListValidate.CompleteOfValidate(strUserID, ref strError))
            {
                // Inner join of Dept_Dict and Users on the user's department code, selecting
                // department code and name, then user id and name. A user whose User_Dept has no
                // matching Dept_Code yields no row at all.
                string strSQL = "select {0},{1},{2},{3} from {4},{5} where" + " {6} = {7} and {8} ='" + EscapeSql(strUserID) + "'";
                strSQL = IHDFormatSQL.FormatSQL(strSQL, new Object[]{"m.Dept_Code",//0
                                                                     "m.Dept_Name",//1
                                                                     "n.User_Id",//2
                                                                     "n.User_Name",//3
                                                                     "Dept_Dict m",//4
                                                                     "Users n",//5
                                                                     "n.User_Dept",//6
                                                                     "m.Dept_Code",//7
                                                                     "n.User_Id"//8
                }
                    );

                // A null ref is replaced with a new object before the DAO call, so the DAO always
                // gets an instance and the caller sees it through the ref. When validation fails
                // this point is never reached, and the argument is left as passed.
                if (clsUserInfo == null)
                {
                    clsUserInfo = new IHDUserInfo();
                }

                try
                {
                    // The DAO receives only the finished SQL and reads the four selected columns.
                    // GetUserInfoByDBUser feeds the same DAO method, so both queries must keep
                    // these columns in this order.
                    clsSearchListDAO.GetUserInfo(strSQL, ref clsUserInfo);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
                return 1;
            }
            else
            {
                throw new Exception(strError);
            }
        }

        /// <summary>
        /// 根据数据库用户获取用户资料
        /// </summary>
        /// <param name="strDBUser"></param>
        /// <param name="clsUserInfo"></param>
        /// <returns></returns>
        public int GetUserInfoByDBUser(string strDBUser, ref IHDUserInfo clsUserInfo)
        {
            string strError = string.Empty;
            // Validation is applied to the database user name in the same way as to a user id
            // elsewhere.
            if (clsSearchListValidate.CompleteOfValidate(strDBUser, ref strError))
            {
                // Same statement as GetUserInfo, with the filter moved from n.User_Id to
                // n.DB_USER. The selected columns and their order must match, because the same DAO
                // method reads both results.
                string strSQL = "select {0},{1},{2},{3} from {4},{5} where" + " {6} = {7} and {8} ='" + EscapeSql(strDBUser) + "'";
                strSQL = IHDFormatSQL.FormatSQL(strSQL, new Object[]{"m.Dept_Code",//0
                                                                     "m.Dept_Name",//1
                                                                     "n.User_Id",//2
                                                                     "n.User_Name",//3
                                                                     "Dept_Dict m",//4
                                                                     "Users n",//5
                                                                     "n.User_Dept",//6
                                                                     "m.Dept_Code",//7
                                                                     "n.DB_USER"//8
                }
                    );

                // Same null handling as GetUserInfo: a fresh IHDUserInfo is created only when the
                // caller passed null.
                if (clsUserInfo == null)
                {
                    clsUserInfo = new IHDUserInfo();
                }

                try
                {
                    clsSearchListDAO.GetUserInfo(strSQL, ref clsUserInfo);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
                return 1;
            }
            else
            {
                throw new Exception(strError);
            }

        }

        /// <summary>
        /// 获取某个用户的具有的非角色权限
        /// </summary>
        /// <param name="strUserID">用户编号</param>
        /// <param name="clsListGrants">非角色权限列表--应用</param>
        /// <returns></returns>
        public int GetUserAppGrants(string strUserID, ref IHDGrantsList clsListGrants)
        {
            // Every failure path throws, so the value returned is always the count reported by the
            // DAO, never this initial 0.
            int nCount = 0;
            string strError = string.Empty;
            if (clsSearchListValidate.CompleteOfValidate(strUserID, ref strError))
            {
                // Lists capability and application for every AppGrants row of the user, again
                // matched through Users.DbUser. Unlike IsUserGrantByApp there is no application
                // filter, so one row comes back per granted application.
                string strSQL = "select {0},{1} from {2},{3} where" + " {4} = {5} and {6} ='" + EscapeSql(strUserID) + "'";
                strSQL = IHDFormatSQL.FormatSQL(strSQL, new Object[]{"AppGrants.Id.Capability",//0
                                                                     "AppGrants.Id.Application",//1
                                                                     "AppGrants AppGrants",//2
                                                                     "Users Users",//3
                                                                     "AppGrants.Id.UserId",//4
                                                                     "Users.UserId",//5
                                                                     "Users.DbUser"//6
                }
                    );

                // Created only when null. An existing list is handed to the DAO as it is, so
                // whether old entries are kept is up to the DAO.
                if (clsListGrants == null)
                {
                    clsListGrants = new IHDGrantsList();
                }
                try
                {
                    // The DAO's return value becomes this method's result, which is the number of
                    // grants it read.
                    nCount = clsSearchListDAO.GetUserAppGrants(strSQL, ref clsListGrants);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
            }
            else
            {
                throw new Exception(strError);
            }

            return nCount;
        }

        /// <summary>
        /// 获取指定用户的所有角色
        /// 指定用户的有效角色，包括超级权限的角色
        /// </summary>
        /// <param name="strUserId">指定用户</param>
        /// <param name="clsListRoleOfUser">指定用户的所有角色--角色</param>
        /// <returns>指定用户的所有角色个数</returns>
        public int GetRolesOfUser(string strUserId, ref IHDRoleOfUserInfoList clsListRoleOfUser)
        {
            // Holds the DAO's role count. Every failure path throws, so a returned 0 means the
            // query found no rows.
            int nCount = 0;
            string strError = string.Empty;
            if (clsSearchListValidate.CompleteOfValidate(strUserId, ref strError))
            {
                // Uses the Oracle (+) outer-join marker on the ROLE_GRADE, ROLE_CLASS and
                // DEPT_DICT sides. The later conditions ROLE_USER.CLASS_ID = ROLE_GRADE.CLASS_ID,
                // ROLE_GRADE.VALID = 1 and ROLE_CLASS.VALID = 1 cannot hold on a null-filled row.
                // So a role missing its grade or class is still dropped, and only the department
                // join keeps rows with no match, giving DEPT_NAME null. Rows come back ordered by
                // ROLE_USER.PRIORITY.
                string strSQL = "select {0},{1},{2},{3},{4},{5},{6},{7} from {8},{9},{10},{11} where {12}={13}(+) and {14}={15}(+) " +
                        "and {16}={17}(+) and {18}='" + EscapeSql(strUserId) + "' and ({19}=0 or ({20}=1 and ({21} is null or {22}<=sysdate) " +
                        "and ({23} is null or {24}>=sysdate ))) and {25}={26} and {27}=1 and {28}=1 order by {29}";
                // Placeholders 19 to 24 form the time window. TIME_SWITCH = 0 means the assignment
                // always counts. TIME_SWITCH = 1 counts only while START_DATE is null or not after
                // sysdate and END_DATE is null or not before it. For example, with TIME_SWITCH 1,
                // START_DATE yesterday and END_DATE null, the row is included; with START_DATE
                // tomorrow it is not.
                strSQL = IHDFormatSQL.FormatSQL(strSQL, new Object[]{"ROLE_USER.ROLE_ID",//0
                                                                     "ROLE_GRADE.ROLE_NAME",//1
                                                                     "ROLE_CLASS.CLASS_ID",//2
                                                                     "ROLE_CLASS.CLASS_NAME",//3
                                                                     "ROLE_GRADE.GRADE",//4
                                                                     "ROLE_USER.PRIORITY",//5
                                                                     "ROLE_USER.USER_DEPT" ,//6
                                                                     "DEPT_DICT.DEPT_NAME" ,//7

                                                                     "ROLE_USER",//8
                                                                     "ROLE_GRADE",//9
                                                                     "ROLE_CLASS",//10
                                                                     "DEPT_DICT",//11

                                                                     "ROLE_USER.ROLE_ID",//12
                                                                     "ROLE_GRADE.ROLE_ID",//13
                                                                     "ROLE_GRADE.CLASS_ID",//14
                                                                     "ROLE_CLASS.CLASS_ID",//15

                                                                     "ROLE_USER.USER_DEPT",//16
                                                                     "DEPT_DICT.DEPT_CODE",//17
                                                                     "ROLE_USER.USER_ID",//18

                                                                     "ROLE_USER.TIME_SWITCH",//19
                                                                     "ROLE_USER.TIME_SWITCH",//20
                                                                     "ROLE_USER.START_DATE",//21
                                                                     "ROLE_USER.START_DATE",//22
                                                                     "ROLE_USER.END_DATE",//23
                                                                     "ROLE_USER.END_DATE",//24

                                                                     "ROLE_USER.CLASS_ID",//25
                                                                     "ROLE_GRADE.CLASS_ID",//26
                                                                     "ROLE_GRADE.VALID",//27
                                                                     "ROLE_CLASS.VALID",//28
                                                                     "ROLE_USER.PRIORITY"//29
                }
                    );

                // Created only when the caller passed null, so the DAO always receives a list to
                // fill.
                if (clsListRoleOfUser == null)
                {
                    clsListRoleOfUser = new IHDRoleOfUserInfoList();
                }
                try
                {
                    // The count returned is whatever the DAO reports for the rows it placed in the
                    // list.
                    nCount = clsSearchListDAO.GetRolesOfUser(strSQL, ref clsListRoleOfUser);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
            }
            else
            {
                throw new Exception(strError);
            }

            return nCount;
        }

        /// <summary>
        /// 获取指定用户的权限明细
        /// 这里包括了被赋予超级权限的用户
        /// </summary>
        /// <param name="strUserID">指定用户</param>
        /// <param name="clsListRight">指定用户的权限--权限</param>
        /// <returns></returns>
        public int GetAllRightOfUser(string strUserID, ref IHDRightOfUserInfoList clsListRight)
        {
            // Holds the DAO's count of rights. A returned 0 means no rows remained after the
            // forbid branches were subtracted.
            int nCount = 0;
            string strError = string.Empty;
            if (clsSearchListValidate.CompleteOfValidate(strUserID, ref strError))
            {
                // First of six branches: rights reached through roles whose assignment has no time
                // limit (A.TIME_SWITCH = 0). Several conditions must all hold. The role's grade
                // must match by ROLE_ID. The assignment, ROLE_CLASS and ROLE_GRADE must share one
                // CLASS_ID. The right's own class must exist in RIGHT_CLASS. RIGHT_CLASS,
                // RIGHT_DETAIL, ROLE_GRADE and ROLE_CLASS must all have VALID = 1.
                string strSQL = "select {0} from {1}, {2}, {3}, {4},{5},{6}  where " +
                 " {7} = {8} and {9} = {10} and {11} ='" + EscapeSql(strUserID)
                 + "' and {12}=0 and {13}={14} and {15}={16} and {17}={18} and {19}=1 and {20}=1 and {21}=1 and {22}=1 and {23}={24} ";

                #region "修改 strSQL 配合 ADO.NET 数据操作"

                string strSQL1 = strSQL;
                // Every branch selects right id, class id and valid flag in this order. Union and
                // minus compare rows column by column, so all six branches must keep the same
                // three columns in the same order.
                strSQL = IHDFormatSQL.FormatSQL(strSQL1, new Object[]{"C.RIGHT_ID, C.CLASS_ID, C.VALID" ,//0
                                                                       "ROLE_USER A",//1
                                                                       "RIGHT_OF_ROLE B",//2
                                                                       "RIGHT_DETAIL C",//3
                                                                       "ROLE_CLASS D",//4
                                                                       "ROLE_GRADE E",//5
                                                                       "RIGHT_CLASS F",//6

                                                                       "A.ROLE_ID",//7
                                                                       "B.ROLE_ID",//8

                                                                       "B.RIGHT_ID",//9
                                                                       "C.RIGHT_ID",//10
                                                                       "A.USER_ID",//11
                                                                       "A.TIME_SWITCH",//12
                                                                       "A.CLASS_ID",//13
                                                                       "D.CLASS_ID",//14
                                                                       "D.CLASS_ID",//15
                                                                       "E.CLASS_ID",//16
                                                                       "C.CLASS_ID",//17
                                                                       "F.CLASS_ID",//18
                                                                       "F.VALID",//19
                                                                       "C.VALID",//20
                                                                       "E.VALID",//21
                                                                       "D.VALID",//22
                                                                       "A.ROLE_ID",//23
                                                                       "E.ROLE_ID"//24
                }
                    );

                #endregion

                // Second branch: the same role path, but for time-limited assignments
                // (A.TIME_SWITCH = 1). END_DATE must be null or on or after sysdate, and
                // START_DATE null or on or before it, so an expired or not-yet-started assignment
                // adds nothing.
                string strMemo = "select {0} from {1}, {2}, {3}, {4},{5},{6}  where" +
                   " {7} = {8} and {9} = {10} and {11} ='" + EscapeSql(strUserID) +
                   "' and {12}={13} and {14}={15} and {16}={17} and {18}=1 and {19}=1 and {20}=1 and {21}=1 and {22}=1 and ({23}>=sysdate or {24} is null) and ({25}<=sysdate or {26} is null) and {27}={28}";

                #region "修改 strSQL 配合 ADO.NET 数据操作"

                string strMemo1 = strMemo;
                strMemo = IHDFormatSQL.FormatSQL(strMemo1, new Object[]{"C.RIGHT_ID, C.CLASS_ID, C.VALID" ,//0
                                                                       "ROLE_USER A",//1
                                                                       "RIGHT_OF_ROLE B",//2
                                                                       "RIGHT_DETAIL C",//3
                                                                       "ROLE_CLASS D",//4
                                                                       "ROLE_GRADE E",//5
                                                                       "RIGHT_CLASS F",//6

                                                                       "A.ROLE_ID",//7
                                                                       "B.ROLE_ID",//8
                                                                       "B.RIGHT_ID",//9
                                                                       "C.RIGHT_ID",//10
                                                                       "A.USER_ID",//11
                                                                       "A.CLASS_ID",//12
                                                                       "D.CLASS_ID",//13
                                                                       "D.CLASS_ID",//14
                                                                       "E.CLASS_ID",//15
                                                                       "C.CLASS_ID",//16
                                                                       "F.CLASS_ID",//17
                                                                       "F.VALID",//18
                                                                       "C.VALID",//19
                                                                       "E.VALID",//20
                                                                       "D.VALID",//21

                                                                       "A.TIME_SWITCH",//22
                                                                       "A.END_DATE",//23
                                                                       "A.END_DATE",//24
                                                                       "A.START_DATE",//25
                                                                       "A.START_DATE",//26

                                                                       "A.ROLE_ID",//27
                                                                       "E.ROLE_ID"//28
                }
                    );

                #endregion

                // Third branch: rights added directly to the user with ALLOW = 1 and no time
                // limit. The right and its class must both be VALID = 1.
                string strRight = "select {0} from {1}, {2}, {3}  where " +
                  "{4} = {5} and {6} = 1 and {7} ='" + EscapeSql(strUserID) +
                  "' and {8}=0  and {9}={10} and {11}=1 and {12}=1";

                #region "修改 strSQL 配合 ADO.NET 数据操作"

                string strRight1 = strRight;
                // C.CLASS_ID equals B.CLASS_ID through the join, and C.VALID is always 1 because
                // of the filter. So these rows have the same values as the role branches for the
                // same right, and union merges them.
                strRight = IHDFormatSQL.FormatSQL(strRight1, new Object[]{"A.RIGHT_ID, C.CLASS_ID, C.VALID",//0
                                                                         "ADDED_RIGHT_OF_USER A",//1
                                                                         "RIGHT_DETAIL B",//2
                                                                         "RIGHT_CLASS C",//3

                                                                         "A.RIGHT_ID",//4
                                                                         "B.RIGHT_ID",//5
                                                                         "A.ALLOW",//6
                                                                         "A.USER_ID",//7
                                                                         "A.TIME_SWITCH",//8
                                                                         "B.CLASS_ID",//9
                                                                         "C.CLASS_ID",//10
                                                                         "B.VALID",//11
                                                                         "C.VALID"//12
                }
                    );

                #endregion

                // Fourth branch: directly allowed rights with TIME_SWITCH = 1, kept only inside
                // the same END_DATE/START_DATE window used for timed roles.
                string strRight_tou = "select {0} from {1}, {2}, {3}  where " +
                  "{4} = {5} and {6} = 1 and {7} ='" + EscapeSql(strUserID) +
                  "' and {8}=1  and ({9}>=sysdate or {10} is null) and ({11}<=sysdate or {12} is null) and {13}={14} and {15}=1 and {16}=1";

                #region "修改 strSQL 配合 ADO.NET 数据操作"

                string strRight_tou1 = strRight_tou;
                // Selects B.CLASS_ID here, where the untimed branch uses C.CLASS_ID. The join
                // makes the two equal, so the rows still line up.
                strRight_tou = IHDFormatSQL.FormatSQL(strRight_tou1, new Object[]{"A.RIGHT_ID, B.CLASS_ID, C.VALID",//0
                                                                             "ADDED_RIGHT_OF_USER A",//1
                                                                             "RIGHT_DETAIL B",//2
                                                                             "RIGHT_CLASS C",//3

                                                                             "A.RIGHT_ID",//4
                                                                             "B.RIGHT_ID",//5
                                                                             "A.ALLOW",//6
                                                                             "A.USER_ID",//7
                                                                             "A.TIME_SWITCH",//8
                                                                             "A.END_DATE",//9
                                                                             "A.END_DATE",//10
                                                                             "A.START_DATE",//11
                                                                             "A.START_DATE",//12
                                                                             "B.CLASS_ID",//13
                                                                             "C.CLASS_ID",//14
                                                                             "B.VALID",//15
                                                                             "C.VALID"//16
                }
                    );

                #endregion

                // Fifth branch: rights explicitly denied to the user (ALLOW = 0) with no time
                // limit. There is no VALID filter and no RIGHT_CLASS join; the valid flag is read
                // straight from RIGHT_DETAIL.
                string strRight_forbid = "  select {0} from {1}, {2}  where " +
               " {3} = {4} and {5} = 0 and {6} ='" + EscapeSql(strUserID) +
               "' and {7}=0";

                #region "修改 strSQL 配合 ADO.NET 数据操作"

                string strRight_forbid1 = strRight_forbid;
                strRight_forbid = IHDFormatSQL.FormatSQL(strRight_forbid1, new Object[]{"A.RIGHT_ID, B.CLASS_ID, B.VALID",//0
                               "ADDED_RIGHT_OF_USER A",//1
                               "RIGHT_DETAIL B",//2
                               "A.RIGHT_ID",//3
                               "B.RIGHT_ID",//4
                               "A.ALLOW",//5
                               "A.USER_ID",//6
                               "A.TIME_SWITCH"//7
                }
                    );

                #endregion

                // Sixth branch: denials with TIME_SWITCH = 1. A denial counts only inside its
                // END_DATE/START_DATE window, so once it expires the right comes back.
                string strRight_forbid_tou = "select {0} from {1}, {2}  where" +
                 " {3} = {4} and {5} = 0 and {6} ='" + EscapeSql(strUserID) +
                 "' and {7}=1  and ({8}>=sysdate or {9} is null) and ({10}<=sysdate or {11} is null)";

                #region "修改 strSQL 配合 ADO.NET 数据操作"

                string strRight_forbid_tou1 = strRight_forbid_tou;
                strRight_forbid_tou = IHDFormatSQL.FormatSQL(strRight_forbid_tou1, new Object[]{"A.RIGHT_ID, B.CLASS_ID, B.VALID",//0
                                       "ADDED_RIGHT_OF_USER A",//1
                                       "RIGHT_DETAIL B",//2
                                       "A.RIGHT_ID",//3
                                       "B.RIGHT_ID",//4
                                       "A.ALLOW",//5
                                       "A.USER_ID",//6
                                       "A.TIME_SWITCH",//7
                                       "A.END_DATE",//8
                                       "A.END_DATE",//9
                                       "A.START_DATE",//10
                                       "A.START_DATE"//11
                }
                    );

                #endregion

                // Oracle evaluates union and minus left to right with equal precedence. So the
                // four grant branches are merged, with duplicates removed, before both denial sets
                // are subtracted. Every grant row carries valid 1, so a denial removes a right
                // when its RIGHT_DETAIL row is valid 1. For example, if right 5 in class 2 is
                // granted by a role and also denied untimed, the row (5, 2, 1) from the union is
                // removed by the first minus. A direct denial therefore wins over any role or
                // direct grant.
                string strAllRight = strSQL + " union " +
                    strMemo + " union " + strRight + " union " + strRight_tou +
                    " minus " + strRight_forbid + " minus " + strRight_forbid_tou;

                if (clsListRight == null)
                {
                    clsListRight = new IHDRightOfUserInfoList();
                }
                try
                {
                    // The DAO runs the combined statement and returns the number of rights it
                    // placed in clsListRight.
                    nCount = clsSearchListDAO.GetAllRightOfUser(strAllRight, ref clsListRight);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
            }
            else
            {
                throw new Exception(strError);
            }
            // Reached only after the DAO call succeeded, because every failure path throws.
            return nCount;
        }

        /// <summary>
        /// 获取指定用户的权限状态 有效时间等
        /// </summary>
        /// <param name="strUserID">用户编号</param>
        /// <param name="eRightID">权限编号</param>
        /// <param name="bEnabled">权限的开关状态</param>
        /// <returns></returns>
        public int GetRightOfUser(string strUserID, IHDEnumRightItem eRightID, ref bool bEnabled)
        {
            string strError = string.Empty;
            if (clsSearchListValidate.CompleteOfValidate(strUserID, ref strError))
            {
                // Same six-branch structure as GetAllRightOfUser, written with full table names
                // instead of aliases. The column order here is valid flag, class id, right id, and
                // all six branches below must keep that order.
                string strSQL = "select {0} from {1}, {2}, {3}, {4},{5},{6}  where " +
                     " {7} = {8} and {9} = {10} and {11} ='" + EscapeSql(strUserID) +
                     "' and {12}=0 and {13}={14} and {15}={16} and {17}={18} and {19}=1 and {20}=1 and {21}=1 and {22}=1 and {23}={24} ";

                #region "修改 strSQL 配合 ADO.NET 数据操作"

                string strSQL1 = strSQL;
                strSQL = IHDFormatSQL.FormatSQL(strSQL1, new Object[]{"RIGHT_DETAIL.VALID, RIGHT_DETAIL.CLASS_ID, RIGHT_DETAIL.RIGHT_ID" ,//0
                                                                       "ROLE_USER",//1
                                                                       "RIGHT_OF_ROLE",//2
                                                                       "RIGHT_DETAIL",//3
                                                                       "ROLE_CLASS",//4
                                                                       "ROLE_GRADE",//5
                                                                       "RIGHT_CLASS",//6

                                                                       "ROLE_USER.ROLE_ID",//7
                                                                       "RIGHT_OF_ROLE.ROLE_ID",//8

                                                                       "RIGHT_OF_ROLE.RIGHT_ID",//9
                                                                       "RIGHT_DETAIL.RIGHT_ID",//10
                                                                       "ROLE_USER.USER_ID",//11
                                                                       "ROLE_USER.TIME_SWITCH",//12
                                                                       "ROLE_USER.CLASS_ID",//13
                                                                       "ROLE_CLASS.CLASS_ID",//14
                                                                       "ROLE_CLASS.CLASS_ID",//15
                                                                       "ROLE_GRADE.CLASS_ID",//16
                                                                       "RIGHT_DETAIL.CLASS_ID",//17
                                                                       "RIGHT_CLASS.CLASS_ID",//18
                                                                       "RIGHT_CLASS.VALID",//19
                                                                       "RIGHT_DETAIL.VALID",//20
                                                                       "ROLE_GRADE.VALID",//21
                                                                       "ROLE_CLASS.VALID",//22
                                                                       "ROLE_USER.ROLE_ID",//23
                                                                       "ROLE_GRADE.ROLE_ID"//24
                }
                    );

                #endregion

                // Timed role assignments, kept only while sysdate lies inside the assignment's
                // START_DATE/END_DATE window; null on either end leaves that side open.
                string strMemo = "select {0} from {1}, {2}, {3}, {4},{5},{6}  where" +
                  " {7} = {8} and {9} = {10} and {11} ='" + EscapeSql(strUserID) +
                  "' and {12}={13} and {14}={15} and {16}={17} and {18}=1 and {19}=1 and {20}=1 and {21}=1 and {22}=1 and ({23}>=sysdate or {24} is null) and ({25}<=sysdate or {26} is null) and {27}={28}";

                #region "修改 strSQL 配合 ADO.NET 数据操作"

                string strMemo1 = strMemo;
                strMemo = IHDFormatSQL.FormatSQL(strMemo1, new Object[]{"RIGHT_DETAIL.VALID, RIGHT_DETAIL.CLASS_ID, RIGHT_DETAIL.RIGHT_ID" ,//0
                                                                       "ROLE_USER",//1
                                                                       "RIGHT_OF_ROLE",//2
                                                                       "RIGHT_DETAIL",//3
                                                                       "ROLE_CLASS",//4
                                                                       "ROLE_GRADE",//5
                                                                       "RIGHT_CLASS",//6

                                                                       "ROLE_USER.ROLE_ID",//7
                                                                       "RIGHT_OF_ROLE.ROLE_ID",//8
                                                                       "RIGHT_OF_ROLE.RIGHT_ID",//9
                                                                       "RIGHT_DETAIL.RIGHT_ID",//10
                                                                       "ROLE_USER.USER_ID",//11
                                                                       "ROLE_USER.CLASS_ID",//12
                                                                       "ROLE_CLASS.CLASS_ID",//13
                                                                       "ROLE_CLASS.CLASS_ID",//14
                                                                       "ROLE_GRADE.CLASS_ID",//15
                                                                       "RIGHT_DETAIL.CLASS_ID",//16
                                                                       "RIGHT_CLASS.CLASS_ID",//17
                                                                       "RIGHT_CLASS.VALID",//18
                                                                       "RIGHT_DETAIL.VALID",//19
                                                                       "ROLE_GRADE.VALID",//20
                                                                       "ROLE_CLASS.VALID",//21

                                                                       "ROLE_USER.TIME_SWITCH",//22
                                                                       "ROLE_USER.END_DATE",//23
                                                                       "ROLE_USER.END_DATE",//24
                                                                       "ROLE_USER.START_DATE",//25
                                                                       "ROLE_USER.START_DATE",//26

                                                                       "ROLE_USER.ROLE_ID",//27
                                                                       "ROLE_GRADE.ROLE_ID"//28
                }
                    );

                #endregion

                // Directly allowed rights without a time limit. Both the right and its class must
                // be VALID = 1.
                string strRight = "select {0} from {1}, {2}, {3}  where " +
                  "{4} = {5} and {6} = 1 and {7} ='" + EscapeSql(strUserID) +
                  "' and {8}=0  and {9}={10} and {11}=1 and {12}=1";

                #region "修改 strSQL 配合 ADO.NET 数据操作"

                string strRight1 = strRight;
                strRight = IHDFormatSQL.FormatSQL(strRight1, new Object[]{"RIGHT_DETAIL.VALID, RIGHT_DETAIL.CLASS_ID, RIGHT_DETAIL.RIGHT_ID" ,//0
                                                                         "ADDED_RIGHT_OF_USER",//1
                                                                         "RIGHT_DETAIL",//2
                                                                         "RIGHT_CLASS",//3

                                                                         "ADDED_RIGHT_OF_USER.RIGHT_ID",//4
                                                                         "RIGHT_DETAIL.RIGHT_ID",//5
                                                                         "ADDED_RIGHT_OF_USER.ALLOW",//6
                                                                         "ADDED_RIGHT_OF_USER.USER_ID",//7
                                                                         "ADDED_RIGHT_OF_USER.TIME_SWITCH",//8
                                                                         "RIGHT_DETAIL.CLASS_ID",//9
                                                                         "RIGHT_CLASS.CLASS_ID",//10
                                                                         "RIGHT_DETAIL.VALID",//11
                                                                         "RIGHT_CLASS.VALID"}//12
                );

                #endregion

                // Directly allowed rights with TIME_SWITCH = 1, restricted to the same date window
                // as the timed role branch.
                string strRight_tou = "select {0} from {1}, {2}, {3}  where " +
                  "{4} = {5} and {6} = 1 and {7} ='" + EscapeSql(strUserID) +
                  "' and {8}=1  and ({9}>=sysdate or {10} is null) and ({11}<=sysdate or {12} is null) and {13}={14} and {15}=1 and {16}=1";

                #region "修改 strSQL 配合 ADO.NET 数据操作"

                string strRight_tou1 = strRight_tou;
                strRight_tou = IHDFormatSQL.FormatSQL(strRight_tou1, new Object[]{"RIGHT_DETAIL.VALID, RIGHT_DETAIL.CLASS_ID, RIGHT_DETAIL.RIGHT_ID" ,//0
                                                                             "ADDED_RIGHT_OF_USER",//1
                                                                             "RIGHT_DETAIL",//2
                                                                             "RIGHT_CLASS",//3

                                                                             "ADDED_RIGHT_OF_USER.RIGHT_ID",//4
                                                                             "RIGHT_DETAIL.RIGHT_ID",//5
                                                                             "ADDED_RIGHT_OF_USER.ALLOW",//6
                                                                             "ADDED_RIGHT_OF_USER.USER_ID",//7
                                                                             "ADDED_RIGHT_OF_USER.TIME_SWITCH",//8
                                                                             "ADDED_RIGHT_OF_USER.END_DATE",//9
                                                                             "ADDED_RIGHT_OF_USER.END_DATE",//10
                                                                             "ADDED_RIGHT_OF_USER.START_DATE",//11
                                                                             "ADDED_RIGHT_OF_USER.START_DATE",//12
                                                                             "RIGHT_DETAIL.CLASS_ID",//13
                                                                             "RIGHT_CLASS.CLASS_ID",//14
                                                                             "RIGHT_DETAIL.VALID",//15
                                                                             "RIGHT_CLASS.VALID"//16
                }
                    );

                #endregion

                // Untimed denials. These rows are subtracted and need no VALID filter of their
                // own.
                string strRight_forbid = "  select {0} from {1}, {2}  where " +
               " {3} = {4} and {5} = 0 and {6} ='" + EscapeSql(strUserID) +
               "' and {7}=0";

                #region "修改 strSQL 配合 ADO.NET 数据操作"

                string strRight_forbid1 = strRight_forbid;
                strRight_forbid = IHDFormatSQL.FormatSQL(strRight_forbid1, new Object[]{"RIGHT_DETAIL.VALID, RIGHT_DETAIL.CLASS_ID, RIGHT_DETAIL.RIGHT_ID" ,//0
                                                                                "ADDED_RIGHT_OF_USER",//1
                                                                                "RIGHT_DETAIL",//2
                                                                                "ADDED_RIGHT_OF_USER.RIGHT_ID",//3
                                                                                "RIGHT_DETAIL.RIGHT_ID",//4
                                                                                "ADDED_RIGHT_OF_USER.ALLOW",//5
                                                                                "ADDED_RIGHT_OF_USER.USER_ID",//6
                                                                                "ADDED_RIGHT_OF_USER.TIME_SWITCH"//7
                }
                    );

                #endregion

                // Timed denials, which subtract a right only while their window is open.
                string strRight_forbid_tou = "select {0} from {1}, {2}  where" +
                 " {3} = {4} and {5} = 0 and {6} ='" + EscapeSql(strUserID) +
                 "' and {7}=1  and ({8}>=sysdate or {9} is null) and ({10}<=sysdate or {11} is null)";

                #region "修改 strSQL 配合 ADO.NET 数据操作"

                string strRight_forbid_tou1 = strRight_forbid_tou;
                strRight_forbid_tou = IHDFormatSQL.FormatSQL(strRight_forbid_tou1, new Object[]{"RIGHT_DETAIL.VALID, RIGHT_DETAIL.CLASS_ID, RIGHT_DETAIL.RIGHT_ID" ,//0
                                                                                    "ADDED_RIGHT_OF_USER",//1
                                                                                    "RIGHT_DETAIL",//2
                                                                                    "ADDED_RIGHT_OF_USER.RIGHT_ID",//3
                                                                                    "RIGHT_DETAIL.RIGHT_ID",//4
                                                                                    "ADDED_RIGHT_OF_USER.ALLOW",//5
                                                                                    "ADDED_RIGHT_OF_USER.USER_ID",//6
                                                                                    "ADDED_RIGHT_OF_USER.TIME_SWITCH",//7
                                                                                    "ADDED_RIGHT_OF_USER.END_DATE",//8
                                                                                    "ADDED_RIGHT_OF_USER.END_DATE",//9
                                                                                    "ADDED_RIGHT_OF_USER.START_DATE",//10
                                                                                    "ADDED_RIGHT_OF_USER.START_DATE"//11
                }
                    );

                #endregion

                // Evaluated left to right: the four grant branches are merged, then both denial
                // sets are removed, exactly as in GetAllRightOfUser.
                string strAllRight = strSQL + " union " + strMemo + " union " + strRight + " union " + strRight_tou +
                    " minus " + strRight_forbid + " minus " + strRight_forbid_tou;

                // Wraps the combined set and keeps only the requested right, using the enum's
                // numeric value. For example, a member whose value is 12 adds "where
                // a.right_id=12". Every surviving grant row has valid 1, so the result is one row
                // with 1 when the right is granted and not denied, and no row otherwise.
                string strSQLString = "select a.valid from (" + strAllRight + ") a where a.right_id=" + (int)eRightID;

                try
                {
                    // bEnabled is not reset before the call, so any value it holds afterwards
                    // comes from the caller or the DAO.
                    clsSearchListDAO.GetRightOfUser(strSQLString, ref bEnabled);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
            }
            else
            {
                throw new Exception(strError);
            }
            // Returns 1 whether or not the right was found; the outcome is carried only in
            // bEnabled.
            return 1;
        }

        /// <summary>
        /// 获取指定用户的主角色
        /// </summary>
        /// <param name="strUserID"></param>
        /// <param name="clsRoleOfUserInfo"></param>
        /// <returns></returns>
        public int GetPrimaryRole(string strUserID, ref IHDRoleOfUserInfo clsRoleOfUserInfo)
        {
            string strError = string.Empty;
            if (clsSearchListValidate.CompleteOfValidate(strUserID, ref strError))
            {
                // Unlike GetRolesOfUser, ROLE_GRADE and ROLE_CLASS are inner-joined and only
                // DEPT_DICT keeps the (+) marker. The query also requires ROLE_USER.PRIORITY = 1,
                // and both ROLE_CLASS and ROLE_GRADE must be VALID = 1. The time window is the
                // same: TIME_SWITCH 0 always counts, and TIME_SWITCH 1 needs END_DATE null or not
                // before sysdate and START_DATE null or not after it.
                string strSQL = "select {0},{1},{2},{3},{4},{5},{6},{7} from {8},{9},{10},{11} where {12} = {13} and {14} = {15} " +
                    " and {16}={17}(+) and {18} ='" + EscapeSql(strUserID) + "' and {19} = 1 and ({20}=0 or ({21}=1 and ({22} is null or {23}>=sysdate) " +
                    "and ({24} is null or {25}<=sysdate)))  and {26}={27} and {28}=1 and {29}=1";
                // The column order differs from GetRolesOfUser: PRIORITY comes first and
                // ROLE_GRADE.CLASS_ID replaces ROLE_CLASS.CLASS_ID. The DAO's GetPrimaryRole reads
                // this order, so it must not be copied between the two queries.
                strSQL = IHDFormatSQL.FormatSQL(strSQL, new Object[]{"ROLE_USER.PRIORITY",//0
                                                                     "ROLE_USER.ROLE_ID",//1
                                                                     "ROLE_GRADE.ROLE_NAME",//2
                                                                     "ROLE_GRADE.GRADE",//3
                                                                     "ROLE_GRADE.CLASS_ID",//4
                                                                     "ROLE_CLASS.CLASS_NAME",//5
                                                                     "ROLE_USER.USER_DEPT" ,//6
                                                                     "DEPT_DICT.DEPT_NAME" ,//7

                                                                     "ROLE_USER",//8
                                                                     "ROLE_CLASS",//9
                                                                     "ROLE_GRADE",//10
                                                                     "DEPT_DICT",//11

                                                                     "ROLE_USER.ROLE_ID",//12
                                                                     "ROLE_GRADE.ROLE_ID",//13
                                                                     "ROLE_GRADE.CLASS_ID",//14
                                                                     "ROLE_CLASS.CLASS_ID",//15

                                                                     "ROLE_USER.USER_DEPT",//16
                                                                     "DEPT_DICT.DEPT_CODE",//17
                                                                     "ROLE_USER.USER_ID",//18

                                                                     "ROLE_USER.PRIORITY",//19

                                                                     "ROLE_USER.TIME_SWITCH",//20
                                                                     "ROLE_USER.TIME_SWITCH",//21
                                                                     "ROLE_USER.END_DATE",//22
                                                                     "ROLE_USER.END_DATE",//23
                                                                     "ROLE_USER.START_DATE",//24
                                                                     "ROLE_USER.START_DATE",//25

                                                                     "ROLE_USER.CLASS_ID",//26
                                                                     "ROLE_GRADE.CLASS_ID",//27
                                                                     "ROLE_CLASS.VALID",//28
                                                                     "ROLE_GRADE.VALID"//29
                }
                    );

                // Created only when the caller passed null, so the DAO always has a single role
                // object to fill.
                if (clsRoleOfUserInfo == null)
                {
                    clsRoleOfUserInfo = new IHDRoleOfUserInfo();
                }
                try
                {
                    // The DAO receives one object even though the statement could match more than
                    // one row with priority 1.
                    clsSearchListDAO.GetPrimaryRole(strSQL, ref clsRoleOfUserInfo);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
            }
            else
            {
                throw new Exception(strError);
            }
            // Returns 1 after a completed lookup; failures leave the method only through
            // exceptions.
            return 1;
        }
    }
}
