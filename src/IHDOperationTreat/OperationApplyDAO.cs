/*
 * Deletes and inserts operation applications and reads their highest schedule number through the
 * session from BaseDAO. The two writing methods flush before returning, so their changes reach the
 * database immediately.
 */
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术申请单的数据操作类
    /// </summary>
    public class OperationApplyDAO : BaseDAO, IOperationApplyDAO
    {
        public OperationApplyDAO(ISession session) : base(session) { }

        /// <summary>
        /// 删除手术申请单
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <returns>删除的记录数</returns>
        public int DeleteOperationApply(string strHql)
        {
            int nReturn = 0;
            // The query selects the entities to remove. The count is how many were loaded and
            // deleted, and 0 when nothing matched.
            nReturn = session.Delete(strHql);
            session.Flush();
            return nReturn;
        }

        /// <summary>
        /// 插入一条手术申请单
        /// </summary>
        /// <param name="entity">待插入实体</param>
        /// <returns>1成功</returns>
        public int InsertOperationApply(OperationApply entity)
        {
            int nReturn = 0;
            session.Save(entity);
            session.Flush();
            // The value 1 is returned unconditionally, because failures from Save or Flush surface
            // as exceptions rather than as 0.
            nReturn = 1;
            return nReturn;
        }

        /// <summary>
        /// 获取最大手术通知单号
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="nScheduleId">最大手术通知单号，没有申请单时为0</param>
        /// <returns>1成功</returns>
        public int GetMaxOperationApplyScheduleId(string strHql, ref int nScheduleId)
        {
            int nReturn = 0;
            // The HQL must yield at most one row, such as a max aggregate, or UniqueResult throws.
            object o = session.CreateQuery(strHql).UniqueResult();
            nScheduleId = DataTransactionMethod.TakeUniqueResultTransfer<int>(o);
            nReturn = 1;
            return nReturn;
        }
    }
}
