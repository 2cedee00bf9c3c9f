/*
 * Looks up users and departments. Each method checks its argument with the validator passed to
 * SetValidate and builds a SQL template. LANNEVELFormatSQL.FormatSQL fills the template's {0}, {1}
 * and {2} with the given column and table names, and the finished text goes to the DAO.
 * SetValidate must be called before either method, because both use the validator field without a
 * null check.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using DataDeal.IHDDBUserAgent;

namespace DataDeal.LANNEVELUserAdmin
{
    public class UsersRules : CIHDDBBase
    {
        private UsersDAO clsUsersDAO;
        private UsersValidate clsUsersValidate;
        public UsersRules(UsersDAO clsDAO)
        {
            clsUsersDAO = clsDAO;
        }
        public void SetValidate(UsersValidate clsValidate)
        {
            clsUsersValidate = clsValidate;
        }
        public int GetUserDept(string strDbuser, ref string strDeptCode)
        {
            string strErrText = string.Empty;
            if (clsUsersValidate.CompleteOfValidate(strDbuser, ref strErrText))
            {
                // The user name is embedded as a literal with each single quote doubled, so a'b
                // becomes 'a''b' and null becomes ''. It is concatenated before FormatSQL runs.
                string strSql = "select {0} from {1} where {2} ='" + (strDbuser ?? string.Empty).Replace("'", "''") + "'";

                strSql = LANNEVELFormatSQL.FormatSQL(strSql, 
                                                                        "Users.UserDept",
                                                                        "Users Users",
                                                                        "Users.DbUser");

                try
                {
                    clsUsersDAO.GetUserDept(strSql, ref strDeptCode);
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                // A failed validation throws a plain Exception carrying the validator's message;
                // it is raised outside the try block, so it is neither logged nor wrapped.
                throw new Exception(strErrText);
            }

            // Returns 1 whenever the DAO call does not throw; strDeptCode holds whatever the DAO
            // wrote to it, and keeps the caller's value if the DAO wrote nothing.
            return 1;
        }

        public int GetUserByDept(string strDeptCode, ref List<string> ListstrName)
        {
            int nReturn = 0;
            string strErrText = string.Empty;
            if (clsUsersValidate.CompleteOfValidate1(strDeptCode, ref strErrText))
            {
                // Same quoting as GetUserDept, with the department code as the literal and a
                // different validator method, CompleteOfValidate1.
                string strSql = "select {0} from {1} where {2} ='" + (strDeptCode ?? string.Empty).Replace("'", "''") + "'";
              
                strSql = LANNEVELFormatSQL.FormatSQL(strSql, 
                                                                        "a.UserName",
                                                                       "Users a",
                                                                        "a.UserDept");

                try
                {
                    // Unlike GetUserDept, the result is the DAO's own return value, and the names
                    // come back through ListstrName by reference.
                    nReturn = clsUsersDAO.GetUserByDept(strSql, ref ListstrName);
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strErrText);
            }
            return nReturn;
        }
    }
}
