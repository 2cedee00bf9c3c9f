/*
 * Persistence contract for entity T with save, merge, typed load and a double result. Update is
 * overloaded to take either a query string or an entity.
 */
using System.Collections.Generic;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 病人护理记录计划DAO接口
    /// </summary>
    public interface IIllpatientNurserecordPlanDAO<T>
    {
        T Save(T entity);

        void Merge(T entity);

        int Update(string strHQL);

        int Delete(string strHQL);

        IList<T1> Load<T1>(string strHSql);

        double UniqueData(string strHql);

        void Update(T entity);
    }
}
