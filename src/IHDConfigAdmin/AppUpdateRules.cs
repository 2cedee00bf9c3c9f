/*
 * Finds the package version and path an application should update to. GetNewVer builds a query
 * over AppUpdate rows for the application whose start time has passed. It keeps general rows at
 * level 0 plus rows whose UpdateCode is in the caller's list, and orders them so the highest level
 * and latest start come first. AppUpdateDAO.Load receives the text and fills strNewVer and
 * strPackagePath. SetValidate has to run first, because the validator is used without a null
 * guard.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using DataDeal.LANNEVELConfigAdmin;

namespace DataDeal.IHDConfigAdmin
{
    public class AppUpdateRules : CIHDDBBase, IValidatenable<AppUpdateValidate>
    {
        private AppUpdateDAO clsDAO;
        private AppUpdateValidate clsValidate;
        
        public AppUpdateRules(AppUpdateDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(AppUpdateValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        //查询需要更新的文件信息
        public int GetNewVer(string strAppName, List<string> strUpdateCodeList, ref string strNewVer, ref string strPackagePath)
        {
            if (clsValidate.NullValueOfValidate(strAppName)) throw new CIHDDBInvalidParamExp("strAppName");
           
            int nResult = 0;
            try
            {
                int i = 0;
                // sysdate is compared with UpdateStarttime, so rows scheduled for a later time are
                // left out until the database clock reaches them.
                string strSQL = "SELECT {0},{1} from {2} WHERE {3}='{4}' and sysdate>={5}";

                strSQL = IHDFormatSQL.FormatSQL(
                     strSQL,
                     "T1.Version",
                     "T1.PackagePath",
                     "AppUpdate T1",
                     "T1.AppName",
                     strAppName.Replace("'", "''"),
                     "T1.UpdateStarttime"
                     );

                string strTemp = string.Empty;
                // i stays 0 here, so rows without an UpdateCode match only when their UpdateLevel
                // is 0.
                strTemp += IHDFormatSQL.FormatSQL(
                    "({0} is null  and {1}={2})",
                     "T1.UpdateCode",
                     "T1.UpdateLevel",
                     i
                         );
                // With a null list only the general rows remain, and the filter is just
                // "(T1.UpdateCode is null and T1.UpdateLevel=0)".
                if (strUpdateCodeList != null)
                {
                    strTemp += IHDFormatSQL.FormatSQL(" or {0} in {1}", "T1.UpdateCode", strUpdateCodeList);
                }
                strSQL = String.Format("{0} and ({1})", strSQL, strTemp);
                // Ordering by level and then start time, both descending, puts the preferred row
                // first.
                strSQL = String.Format("{0} order by {1} desc,{2} desc", strSQL, "T1.UpdateLevel", "T1.UpdateStarttime");
                nResult = clsDAO.Load(strSQL, ref strNewVer, ref strPackagePath);
             }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }  
    }
}
