/*
 * Contract for entity T offering save, merge, and update or delete driven by a query string.
 */
namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 护理记录单内容集DAO接口
    /// </summary>
    public interface INurserecordImagesheetDAO<T>
    {
        T Save(T entity);

        void Merge(T entity);

        int Update(string strHQL);

        int Delete(string strHQL);
    }
}
