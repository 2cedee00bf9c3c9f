/*
 * Reads the database server's current date and a record-limit system policy through
 * SystemPolicyDAO, passing results back by ref with an int status. Any exception is logged and
 * rethrown as CIHDDBException, so callers see failures as exceptions rather than as status codes.
 * SetValidate only stores the given validator in a field.
 */
namespace DataDeal.IHDSystemInfo
{
    using System;

    public class SystemPolicyRules : CIHDDBBase
    {
        private SystemPolicyDAO systemInfoDAO;
        private SystemPolicyValidate vaildate;

        public SystemPolicyRules(SystemPolicyDAO systemDAO)
        {
            this.systemInfoDAO = systemDAO;
        }

        public int GetDBSysDate(ref DateTime dtDBSysDate)
        {
            // The status stays 1 on every normal return, because a failure leaves through the
            // rethrow instead.
            int num = 1;
            // The date comes from the database server's clock through the dual table, not from the
            // local machine.
            string strHql = "SELECT sysdate FROM dual ";
            try
            {
                dtDBSysDate = this.systemInfoDAO.GetDBSysDate(strHql);
            }
            catch (Exception exception)
            {
                AddLog(exception);
                throw new CIHDDBException(exception);
            }
            return num;
        }

        public int GetMaxSearchRecords(ref int nMaxRecords)
        {
            int num = 0;
            try
            {
                string strHql = "SELECT a.PolicyValue FROM SystemPolicy a WHERE a.PolicyId= " + 8;
                object obj2 = this.systemInfoDAO.GetMaxSearchRecords(strHql);
                // If the query returns null or DBNull, nMaxRecords keeps whatever the caller
                // passed and the method returns 0.
                if ((obj2 != null) && (obj2 != DBNull.Value))
                {
                    // A value that cannot convert to int throws here and takes the log-and-rethrow
                    // path.
                    nMaxRecords = Convert.ToInt32(obj2);
                    num = 1;
                }
            }
            catch (Exception exception)
            {
                AddLog(exception);
                throw new CIHDDBException(exception);
            }
            return num;
        }

        public void SetValidate(SystemPolicyValidate validateClass)
        {
            this.vaildate = validateClass;
        }
    }
}
