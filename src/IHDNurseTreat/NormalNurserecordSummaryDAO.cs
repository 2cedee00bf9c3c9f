using NHibernate;
using ModelMapping;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 护理记录数据类
    /// </summary>
    public class NormalNurserecordSummaryDAO : BaseDAO, INormalNurserecordSummaryDAO<NormalNurserecordSummary>
    {
        /// <summary>
        /// 护理记录数据类
        /// </summary>
        public NormalNurserecordSummaryDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public NormalNurserecordSummary Save(NormalNurserecordSummary entity)
        {
            // The flush sends the insert at once, so errors such as a key clash surface here and
            // not at a later commit.
            session.Save(entity);
            session.Flush();

            return entity;
        }

        /// <summary>
        /// 合并（有则修改，无则插入）
        /// </summary>
        /// <param name="entity"></param>
        public void Merge(NormalNurserecordSummary entity)
        {
            // Merge does not attach the passed object to the session; the flush writes the merged
            // copy straight away.
            session.Merge(entity);
            session.Flush();
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="strHQL">sql语句</param>
        /// <returns>受影响记录数</returns>
        public int Update(string strHQL)
        {
            NHibernate.IQuery query = session.CreateQuery(strHQL);

            // A bulk HQL update skips the session cache and is not flushed here, so entities
            // already loaded in this session keep their old values.
            return query.ExecuteUpdate();
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns></returns>
        public int Delete(string strHQL)
        {
            // Deletes every entity the HQL query matches, then flushes so the deletes reach the
            // database before the count is returned.
            int count = session.Delete(strHQL);
            session.Flush();

            return count;
        }

        /// <summary>
        /// 按带?参数的HQL批量删除
        /// </summary>
        /// <param name="strHQL">HQL语句</param>
        /// <param name="values">参数值</param>
        /// <param name="types">参数类型</param>
        /// <returns>删除的实体数</returns>
        public int Delete(string strHQL, object[] values, NHibernate.Type.IType[] types)
        {
            int count = session.Delete(strHQL, values, types);
            session.Flush();

            return count;
        }
    }
}
