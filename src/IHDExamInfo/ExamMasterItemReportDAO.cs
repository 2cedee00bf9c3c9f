/*
 * Saves, updates, deletes and queries exam report records through the NHibernate session held by
 * BaseDAO. Each write flushes the session right after the call, so the change is sent to the
 * database before the method returns. Load runs HQL and returns a typed list. FetchNewReportNo
 * runs raw SQL and reads a single decimal value.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;

namespace DataDeal.IHDExamInfo
{
    public class ExamMasterItemReportDAO : BaseDAO
    {
        public ExamMasterItemReportDAO(ISession session)
            : base(session)
        {
        }
        #region 数据库操作方法
        /// <summary>
        /// 保存ExamMasterItemReport实体
        /// </summary>
        /// <param name="item">ExamMasterItemReport实体类</param>  
        public void Save(ExamMasterItemReport item)
        {


            session.Save(item);
            session.Flush();
        }
        /// <summary>
        /// 删除ExamMasterItemReport实体
        /// </summary>
        /// <param name="item">ExamMasterItemReport实体类</param> 
        public void Delete(ExamMasterItemReport item)
        {
            session.Delete(item);
            session.Flush();
        }
        /// <summary>
        /// 删除ExamMasterItemReport实体
        /// </summary>
        /// <param name="strQry">hql语句</param> 
        public int Del(string strQry)
        {
            // NHibernate deletes every object the HQL query returns and gives back how many were
            // removed.
            int count = session.Delete(strQry);
            session.Flush();
            return count;
        }
        /// <summary>
        /// 修改ExamMasterItemReport实体
        /// </summary>
        /// <param name="item">ExamMasterItemReport实体类</param>
        public void Update(ExamMasterItemReport item)
        {
            session.Update(item);
            session.Flush();
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="strHql">hql语句</param>
        /// <returns>IList<ExamMasterItemReport></returns>
        public IList<ExamMasterItemReport> Load(string strHql)
        {
            System.Collections.IList items = session.CreateQuery(strHql).List();
            // An empty result gives null rather than an empty list, so callers must check for null
            // before they iterate.
            if (items != null && items.Count > 0)
                return items.Cast<ExamMasterItemReport>().ToList();
            return null;
        }

        public decimal FetchNewReportNo(string strSQL)
        {
            object obj = session.CreateSQLQuery(strSQL).UniqueResult();
            // The single scalar result is converted to decimal by the shared transfer helper.
            return DataTransactionMethod.TakeUniqueResultTransfer<decimal>(obj); 
        }
        #endregion
    }
}
