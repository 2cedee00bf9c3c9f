/*
 * Generic persistence contract: load by criteria dictionary, plus save, update or delete.
 */
using System.Collections.Generic;

namespace DataDeal.IHDCheckDeal.IDAO
{
    public interface IDAO<T>
    {
        IList<T> Load(Dictionary<string, object> hqlCriteria);
        T Save(T entity);
        T Update(T entity);
        void Del(T entity);
    }
}
