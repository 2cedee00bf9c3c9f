/*
 * Builds the HQL for one application's update notes, optionally narrowed to one role, and hands it
 * to AppUpdateInfoDAO to fill the caller's list. The validator must be supplied through
 * SetValidate before GetUpdateInfo is called, because the checks use it without a null guard.
 * Failures in the query step are logged through AddLog and rethrown wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;
using NHibernate;

namespace DataDeal.IHDConfigAdmin
{
    public class AppUpdateInfoRules : CIHDDBBase, IValidatenable<AppUpdateInfoValidate>
    {
        private AppUpdateInfoDAO clsDAO;
        private AppUpdateInfoValidate clsValidate;
        
        public AppUpdateInfoRules(AppUpdateInfoDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(AppUpdateInfoValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        //查询需要更新的信息
        public int GetUpdateInfo(IHDAppUpdateInfoQry clsAppUpdateInfoQry, ref IHDAppUpdateInfoList clsListAppUpdateInfo)
        {
            // These checks run outside the try, so their CIHDDBInvalidParamExp reaches the caller
            // unwrapped and unlogged.
            if (clsValidate.NullValueOfValidate(clsAppUpdateInfoQry)) throw new CIHDDBInvalidParamExp("clsAppUpdateInfoQry");
            if (clsValidate.NullValueOfValidate(clsAppUpdateInfoQry.strAppName)) throw new CIHDDBInvalidParamExp("clsAppUpdateInfoQry.strAppName");
            if (clsValidate.NullValueOfValidate(clsListAppUpdateInfo)) throw new CIHDDBInvalidParamExp("clsListAppUpdateInfo");
         
            int nResult = 0;
            try
            {
                string strSQL = "from {0} WHERE {1}='{2}'";
                // Single quotes in the name are doubled before it is placed between quotes; for
                // example, a'b becomes 'a''b'.
                strSQL = IHDFormatSQL.FormatSQL(
                    strSQL,
                    "AppUpdateInfo T1",
                    "T1.Id.AppName",
                    clsAppUpdateInfoQry.strAppName.Replace("'", "''")
                    );

                if (clsAppUpdateInfoQry.eRoleClass != null)
                {
                    // The role's integer value is joined into the template before formatting, so a
                    // value of 3 gives " and T1.Id.UserRole=3". When eRoleClass is null, every
                    // role is returned.
                    strSQL += IHDFormatSQL.FormatSQL(
                    " and {0}=" + (int?)clsAppUpdateInfoQry.eRoleClass,
                    "T1.Id.UserRole"
                    );
                }

                nResult = clsDAO.Load(strSQL, ref clsListAppUpdateInfo);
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
