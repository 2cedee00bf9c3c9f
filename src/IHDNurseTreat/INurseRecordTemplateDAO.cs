/*
 * Defines save and merge for template entity T, update and delete by query string, typed loading
 * and a double result.
 */
using System.Collections.Generic;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 护理记录单模板DAO接口
    /// </summary>
    public interface INurseRecordTemplateDAO<T>
    {
        T Save(T entity);

        void Merge(T entity);

        int Update(string strHQL);

        int Delete(string strHQL);

        IList<T1> Load<T1>(string strHSql);

        double UniqueData(string strHql);
    }
}
