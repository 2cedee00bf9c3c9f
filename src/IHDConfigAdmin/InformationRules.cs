/*
 * Builds the HQL for one application's information entries, optionally limited to one role, and
 * passes it to InformationDAO. SetValidate must be called first, because the query and name checks
 * go through the validator. Unlike the query object, clsListInformation is not checked before the
 * DAO call.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    public class InformationRules : CIHDDBBase, IValidatenable<InformationValidate>
    {
        private InformationDAO clsDAO;
        private InformationValidate clsValidate;
        
        public InformationRules(InformationDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(InformationValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        //根据应用名称和角色查询信息列表
        public int GetInformation(IHDInformationQry clsInformationQry, ref IHDInformationList clsListInformation)
        {
            if (clsValidate.NullValueOfValidate(clsInformationQry)) throw new CIHDDBInvalidParamExp("clsInformationQry");
            if (clsValidate.NullValueOfValidate(clsInformationQry.strAppName)) throw new CIHDDBInvalidParamExp("clsInformationQry.strAppName");
         
            int nResult = 0;
            try
            {
                string strSQL = "from {0} WHERE {1}='{2}'";
                // Doubling quotes keeps the name inside its literal; for example, a'b becomes
                // 'a''b'.
                strSQL = IHDFormatSQL.FormatSQL(
                    strSQL,
                    "Information T1",
                    "T1.Id.AppName",
                    clsInformationQry.strAppName.Replace("'", "''")
                    );
                if (clsInformationQry.eRoleClass != null)
                {
                    // The role's integer value goes straight into the template, so 2 gives " and
                    // T1.Id.Role=2". A null role leaves every role in the result.
                    strSQL += IHDFormatSQL.FormatSQL(
                    " and {0}=" + (int?)clsInformationQry.eRoleClass,
                    "T1.Id.Role"
                    );
                }

                nResult = clsDAO.Load(strSQL, ref clsListInformation);
             }
             catch (Exception ex)
             {
                // Exceptions from formatting or loading are logged, then rethrown as
                // CIHDDBException with the original exception inside.
                AddLog(ex);
                throw new CIHDDBException(ex);
             }
             return nResult;
        } 
    }
}
