/*
 * Contract for entity T with save, merge, query-string update and typed load. Delete is overloaded
 * to take either an entity or a query string.
 */
using System.Collections.Generic;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 生命体征记录DAO接口
    /// </summary>
    public interface IVitalSignsRecDAO<T>
    {
        T Save(T entity);

        void Merge(T entity);

        int Update(string strHQL);

        void Delete(T entity);

        int Delete(string strQry);

        IList<T1> Load<T1>(string strHSql);
    }
}
