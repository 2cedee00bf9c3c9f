/*
 * Saves, deletes, updates and queries ExamMasterItems through the BaseDAO session. Each
 * single-entity write is flushed at once, so its SQL runs inside the call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDExamInfo
{
    public class ExamMasterItemsDAO : BaseDAO
    {
        public ExamMasterItemsDAO(ISession session)
            : base(session)
        { }

        public void Save(ExamMasterItems item)
        {
            session.Save(item);
            session.Flush();
        }

        public void Delete(ExamMasterItems item)
        {
            session.Delete(item);
            session.Flush();
        }

        public void Update(ExamMasterItems item)
        {
            session.Update(item);
            session.Flush();
        }


        /// <summary>
        /// 通过检查单号修改报告状态
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public int UpdateExamMasterItemsByExamNo(string strHql)
        {
            IQuery iQue = session.CreateQuery(strHql);
            // Runs the HQL as a bulk update and returns the number of rows changed.
            return iQue.ExecuteUpdate();
        }

        /// <summary>
        /// 通过检查单号查询检查状态
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public IList<ExamMasterItems> Load(string strHql)
        {
            IList lstExamMasterItems = session.CreateQuery(strHql).List();
            // No rows give null rather than an empty list, so callers must check for null. Cast
            // throws InvalidCastException if the HQL selects anything other than ExamMasterItems.
            if (lstExamMasterItems != null && lstExamMasterItems.Count > 0)
            {
                return lstExamMasterItems.Cast<ExamMasterItems>().ToList();
            }
            else
                return null;
        }
    }
}
