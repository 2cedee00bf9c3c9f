/*
 * Persistence contract for entity T limited to save, merge, and query-string update and delete.
 */
namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 一般护理记录DAO接口
    /// </summary>
    public interface INormalNurserecordSummaryDAO<T>
    {
        T Save(T entity);

        void Merge(T entity);

        int Update(string strHQL);

        int Delete(string strHQL);
    }
}
