/*
 * Produces operation arrangement summaries from a native SQL query. Six positional columns of each
 * row are mapped onto a new IHDPatOperationInfoSummary, which is appended to the caller's list
 * after clearing it.
 */
using System.Collections;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术安排概况的数据操作类
    /// </summary>
    public class IHDPatOperationInfoSummaryListDAO : BaseDAO, IIHDPatOperationInfoSummaryListDAO
    {
        public IHDPatOperationInfoSummaryListDAO(ISession session) : base(session) { }

        /// <summary>
        /// 手术安排概况查询结果集
        /// </summary>
        /// <param name="strHql">查询语句(SQL): 病人ID, 住院次数, 手术安排号, 安排日期时间, 手术室, 手术名称</param>
        /// <param name="clsListPatOperationInfoSummary">手术安排概况查询结果列表</param>
        /// <returns>列表记录数</returns>
        public int GetPatOperInfoSummary(string strHql, ref IHDPatOperationInfoSummaryList clsListPatOperationInfoSummary)
        {
            int nReturn = 0;
            clsListPatOperationInfoSummary.Clear();
            // CreateSQLQuery is used, not CreateQuery, so strHql must be native SQL. Column values
            // arrive as the database driver returns them, and each passes through a
            // DataTransactionMethod converter rather than a direct cast.
            IList list = session.CreateSQLQuery(strHql).List();
            foreach (object[] objs in list)
            {
                IHDPatOperationInfoSummary clsSummary = new IHDPatOperationInfoSummary();
                // Columns 0 to 5 are read by position, so the select list must keep that order and
                // have at least six columns.
                clsSummary.strPatientID = DataTransactionMethod.GetStrValue(objs[0]);
                clsSummary.nVisitID = DataTransactionMethod.GetIntValue(objs[1]);
                clsSummary.nScheduleID = DataTransactionMethod.GetIntValue(objs[2]);
                clsSummary.dtScheduleDateTime = DataTransactionMethod.GetDateTimeValue(objs[3]);
                clsSummary.strOperatingRoom = DataTransactionMethod.GetStrValue(objs[4]);
                clsSummary.strOperation = DataTransactionMethod.GetStrValue(objs[5]);
                clsListPatOperationInfoSummary.Add(clsSummary);
            }
            // The returned value is the list size after filling, which is the query's row count.
            nReturn = clsListPatOperationInfoSummary.Count;
            return nReturn;
        }
    }
}
