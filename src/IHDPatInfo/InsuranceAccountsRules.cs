/*
 * Looks up insurance data by patient ID. It builds a query string with the quoted ID, fills the
 * table and column placeholders through IHDFormatSQL.FormatSQL, and passes the string to
 * InsuranceAccountsDAO. The DAO's result code is returned as is. A null or empty ID, and any other
 * failure, is logged and rethrown as CIHDDBException.
 */
using System;


using EMRS.DataModel;


namespace DataDeal.IHDPatInfo
{
    public class InsuranceAccountsRules : CIHDDBBase, IValidatenable<InsuranceAccountsValidate>
    {
        /// <summary>
        /// Supplied by the constructor and used by both lookups.
        /// </summary>
        private InsuranceAccountsDAO _DAO;
        private InsuranceAccountsValidate _Validate;

        /// <summary>
        /// 初始化类
        /// </summary>
        public InsuranceAccountsRules(InsuranceAccountsDAO DAO)
        {
            _DAO = DAO;
        }
        
        #region IValidatenable<InsuranceAccountsValidate> 成员

        public void SetValidate(InsuranceAccountsValidate validateClass)
        {
            _Validate = validateClass;
        }

        #endregion

        /// <summary>
        /// 根据patientID获取医保编号
        /// </summary>
        /// <param name="strPatientID">PatientID</param>
        /// <returns>Returns 1:成功；其他：失败</returns>
        public int GetInsuranceNo(string strPatientID, ref string strInsuranceNo)
        {
            // The initial 1 is replaced by the DAO's result. A failure is rethrown rather than
            // returned.
            int bSucceed = 1;
            try
            {
                if ((strPatientID == null) || (strPatientID == string.Empty))
                {
                    throw new CIHDDBInvalidParamExp("strPatientID");
                }
                // The ID is quoted before formatting, with single quotes doubled. {0} to {2}
                // become the selected column, the table and the key column.
                string strSQL = "SELECT {0} FROM {1} T where {2} = '" + strPatientID.Replace("'", "''") + "'";
                strSQL = IHDFormatSQL.FormatSQL(strSQL, "T.InsuranceNo", "InsuranceAccounts", "T.PatientId");
                bSucceed = _DAO.GetInsuranceNo(strSQL, ref strInsuranceNo);
            }
            catch (Exception error)
            {
                AddLog(error);
                throw new CIHDDBException(error);
            }
            return bSucceed;
        }

        /// <summary>
        /// 根据patientID获取医保
        /// </summary>
        /// <param name="strPatientID">PatientID</param>
        /// <returns>Returns 1:成功；其他：失败</returns>
        public int GetInsuranceAccount(string strPatientID, ref InsuranceAccountList clsListInsuranceAccount)
        {
            int bSucceed = 1;
            try
            {
                if ((strPatientID == null) || (strPatientID == string.Empty))
                {
                    throw new CIHDDBInvalidParamExp("strPatientID");
                }
                // Starts with FROM, so this is an HQL query for whole InsuranceAccounts entities.
                // Results are ordered by InsuranceNo, highest first.
                string strSQL = "FROM {0} T where {1} = '" + strPatientID.Replace("'", "''") + "' order by {2} desc";
                strSQL = IHDFormatSQL.FormatSQL(strSQL, "InsuranceAccounts", "T.PatientId", "T.InsuranceNo");
                bSucceed = _DAO.GetInsuranceAccount(strSQL, ref clsListInsuranceAccount);
            }
            catch (Exception error)
            {
                AddLog(error);
                throw new CIHDDBException(error);
            }
            return bSucceed;
        }
    }
}
