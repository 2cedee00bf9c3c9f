/*
 * Saves EcgPathData entities and reads them back through caller HQL. The exam number, media and
 * path from each composite key are copied into IHDExamEcgPath items.
 */
using System.Collections;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// Access to the ecg_path_data table, with each save flushed immediately.
    /// </summary>
    public class EcgPathDataDAO : BaseDAO
    {
        public EcgPathDataDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 把心电测量数据路径插入到 ecg_path_data表中
        /// </summary>
        /// <param name="item"></param>
        public void Save(EcgPathData item)
        {
            session.Save(item);
            session.Flush();
        }

        /// <summary>
        /// 查询检查心电测量数据路径
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListExamEcgPath"></param>
        /// <returns>路径数量</returns>
        public int GetEcgPathData(string strHql, ref IHDExamEcgPathList clsListExamEcgPath)
        {
            // The query must return EcgPathData entities, since each row is cast to that type in
            // the loop.
            IList lstEcgPathData = session.CreateQuery(strHql).List();
            // The caller's list is cleared first, so it must be non-null and ends up holding only
            // this query's rows. The return is that count.
            clsListExamEcgPath.Clear();
            foreach (EcgPathData item in lstEcgPathData)
            {
                IHDExamEcgPath clsExamEcgPath = new IHDExamEcgPath();
                clsExamEcgPath.strExamNo = item.Id.ExamNo;
                clsExamEcgPath.strMedia = item.Id.Media;
                clsExamEcgPath.strPath = item.Id.Path;
                clsListExamEcgPath.Add(clsExamEcgPath);
            }
            return clsListExamEcgPath.Count;
        }
    }
}
