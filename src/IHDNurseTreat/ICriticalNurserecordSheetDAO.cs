/*
 * Persistence contract for entity T: save or merge an entity, run update and delete query strings,
 * load typed rows and read one double.
 */
using System.Collections.Generic;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 监护记录单DAO接口
    /// </summary>
    public interface ICriticalNurserecordSheetDAO<T>
    {
        T Save(T entity);

        void Merge(T entity);

        int Update(string strHQL);

        int Delete(string strHQL);

        IList<T1> Load<T1>(string strHSql);

        double UniqueData(string strHql);
    }
}
