/*
 * Stores and queries intra-operative report items keyed by operation number and item number.
 * GetMaxItemNo reads the current highest item number for a caller adding a new OperationReport.
 * Delete and insert flush at once, while updates run as HQL bulk statements through ExecuteUpdate.
 * SearchOperationReport maps each queried entity onto an IHDOperationReport in the caller's
 * cleared list.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术术中报告的数据操作类
    /// </summary>
    public class OperationReportDAO : BaseDAO, IOperationReportDAO
    {
        public OperationReportDAO(ISession session) : base(session) { }

        /// <summary>
        /// 删除手术术中报告
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <returns>删除的记录数</returns>
        public int DeleteOperationReport(string strHql)
        {
            int nRes = 0;
            // Loads and deletes every entity the HQL selects, then flushes. No match gives 0.
            nRes = session.Delete(strHql);
            session.Flush();
            return nRes;
        }

        /// <summary>
        /// 获取术中报告子字段最大编号
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="nItemNo">最大编号，没有报告时为0</param>
        /// <returns>1成功</returns>
        public int GetMaxItemNo(string strHql, ref int nItemNo)
        {
            int nRes = 0;
            // Reads one scalar such as a maximum, so the HQL must produce at most one row or
            // UniqueResult throws.
            object o = session.CreateQuery(strHql).UniqueResult();
            nItemNo = DataTransactionMethod.TakeUniqueResultTransfer<int>(o);
            nRes = 1;
            return nRes;
        }

        /// <summary>
        /// 更新手术术中报告
        /// </summary>
        /// <param name="strHql">update语句(HQL)</param>
        /// <returns>更新的记录数</returns>
        public int UpdateOperationReport(string strHql)
        {
            int nRes = 0;
            // ExecuteUpdate runs the statement directly in the database and returns the affected
            // row count. Entities already loaded in this session keep their old values.
            nRes = session.CreateQuery(strHql).ExecuteUpdate();
            return nRes;
        }

        /// <summary>
        /// 插入术中报告
        /// </summary>
        /// <param name="entity">待插入实体</param>
        /// <returns>1成功</returns>
        public int InsertOperationReport(OperationReport entity)
        {
            int nRes = 0;
            session.Save(entity);
            // Flush right after Save sends the insert immediately, so a duplicate operation and
            // item number key throws here.
            session.Flush();
            nRes = 1;
            return nRes;
        }

        /// <summary>
        /// 查询手术术中报告
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="clsListOperationReport">手术术中报告列表</param>
        /// <returns>列表记录数</returns>
        public int SearchOperationReport(string strHql, ref IHDOperationReportList clsListOperationReport)
        {
            int nRes = 0;
            // Cleared first so the ref list carries only this query's reports.
            clsListOperationReport.Clear();
            // Only whole OperationReport entities fit the typed list, so the HQL must select the
            // entity rather than single columns.
            IList<OperationReport> list = session.CreateQuery(strHql).List<OperationReport>();
            foreach (OperationReport entity in list)
            {
                IHDOperationReport clsOperationReport = new IHDOperationReport();
                // OperationNo is copied as a string, while ItemNo goes through GetIntValue.
                clsOperationReport.strOperationNo = entity.Id.OperationNo;
                clsOperationReport.nItemNo = DataTransactionMethod.GetIntValue(entity.Id.ItemNo);
                clsOperationReport.strDocumentType = entity.DocumentType;
                clsOperationReport.strFirstMediaName = entity.FirstMediaName;
                clsOperationReport.strFirstPath = entity.FirstPath;
                clsOperationReport.strSecondMediaName = entity.SecondMediaName;
                clsOperationReport.strSecondPath = entity.SecondPath;
                clsOperationReport.strDataType = entity.DataType;
                // The entity's FillerScheduleId is stored in the model field strFilterScheduleId.
                clsOperationReport.strFilterScheduleId = entity.FillerScheduleId;
                clsListOperationReport.Add(clsOperationReport);
            }
            // Returns the number of reports mapped, which equals the query's row count.
            nRes = clsListOperationReport.Count;
            return nRes;
        }
    }
}
