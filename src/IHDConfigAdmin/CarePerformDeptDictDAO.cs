/*
 * Counts dictionary rows through a caller-supplied HQL count query and reports both the number and
 * whether any row exists.
 */
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 护理执行科室字典数据库表访问层
    /// </summary>
    public class CarePerformDeptDictDAO : BaseDAO
    {
        public CarePerformDeptDictDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 统计记录数
        /// </summary>
        /// <param name="strHql">select count(*) 的HQL语句</param>
        /// <param name="nCount">记录数</param>
        /// <returns>1：有记录；0：无记录</returns>
        public int GetCount(string strHql, ref int nCount)
        {
            object obj = session.CreateQuery(strHql).UniqueResult();
            // HQL count(*) yields a 64-bit value, so it is read as long and narrowed to int. For
            // example, 0 rows returns 0 and 3 rows returns 1.
            nCount = (int)DataTransactionMethod.TakeUniqueResultTransfer<long>(obj);
            return nCount > 0 ? 1 : 0;
        }
    }
}
