/*
 * Writes and reads exam template items. Save inserts, Merge inserts or updates and DeletHQL
 * removes query matches, with each one flushing at once. Listing is passed on to
 * ExamTemplateMasterDAO on the same session.
 */
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// 检验模板申请项目数据访问
    /// </summary>
    public class ExamTemplateItemsDAO : BaseDAO
    {
        public ExamTemplateItemsDAO(ISession session)
            : base(session)
        { }

        public void Save(ExamTemplateItems item)
        {
            session.Save(item);
            session.Flush();
        }

        /// <summary>
        /// 添加或更新检验模板申请项目
        /// </summary>
        /// <param name="item"></param>
        public void Merge(ExamTemplateItems item)
        {
            // Merge copies the item's state onto the persistent instance with the same identifier,
            // loading or creating that instance as needed. The passed object itself stays
            // detached.
            session.Merge(item);
            session.Flush();
        }

        /// <summary>
        /// 删除HQL查询到的检验模板申请项目
        /// </summary>
        /// <param name="strHql">hql语句</param>
        /// <returns>删除的记录数</returns>
        public int DeletHQL(string strHql)
        {
            int count = session.Delete(strHql);
            session.Flush();
            return count;
        }

        /// <summary>
        /// 查询检验模板申请项目
        /// </summary>
        /// <param name="strHql">hql语句</param>
        /// <param name="clsListExamTemplateItem">检验模板申请项目列表</param>
        /// <returns>项目数量</returns>
        public int GetExamTemplateItemList(string strHql, ref IHDExamTemplateItemList clsListExamTemplateItem)
        {
            // Passing this session means the read runs in the same unit of work as the writes
            // above.
            return new ExamTemplateMasterDAO(session).GetExamTemplateItemList(strHql, ref clsListExamTemplateItem);
        }
    }
}
