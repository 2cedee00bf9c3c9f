/*
 * Persistence contract for dictionary entity T: save, merge, query-string update and delete, typed
 * load, and one double value.
 */
using System.Collections.Generic;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 护理医嘱常用字典DAO接口
    /// </summary>
    public interface INursingOrderDictDAO<T>
    {
        T Save(T entity);

        void Merge(T entity);

        int Update(string strHQL);

        int Delete(string strHQL);

        IList<T1> Load<T1>(string strHSql);

        double UniqueData(string strHql);
    }
}
