/*
 * Records one application upgrade as an UpdateHistory row, stamped with the database server's time
 * rather than the client's clock, and writes it right away.
 */
using System;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDConfigAdmin
{
    public class UpdateHistoryDAO : BaseDAO
    {
        public UpdateHistoryDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 记录系统升级
        /// </summary>
        /// <param name="strAppName">应用程序名称</param>
        /// <param name="strIP">应用程序的ip</param>
        /// <param name="strOldVer">旧应用程序的版本</param>
        /// <param name="strNewVer">新应用程序的版本</param>
        /// <returns>执行成功返回1</returns>
        public int Save(string strAppName, string strIP, string strOldVer, string strNewVer)
        {
            int nRecord = 0;
            UpdateHistory updateHistory = new UpdateHistory();
            // "select sysdate from dual" is Oracle SQL run as a native query, so the timestamp
            // comes from the database server and this method needs an Oracle database.
            object ora_sysdate = session.CreateSQLQuery("select sysdate from dual").UniqueResult();
            updateHistory.UpdateTime = DataTransactionMethod.TakeUniqueResultTransfer<DateTime>(ora_sysdate);
            updateHistory.AppName = strAppName;
            updateHistory.IpAddress = strIP;
            updateHistory.OldVersion = strOldVer;
            updateHistory.NewVersion = strNewVer;
            this.session.Save(updateHistory);
            // Flush sends the insert at once, so the row is written before the method returns 1.
            this.session.Flush();
            nRecord = 1;
            return nRecord;
        }
    }
}
