/*
 * Defines saving an entity T, update and delete by query string returning an int, and untyped list
 * loading.
 */
using System.Collections;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 危重病人护理计划单模板集DAO接口
    /// </summary>
    public interface IIHDCriticalTendPlanTemplateListDAO<T>
    {
        T Save(T entity);

        int Update(string strHQL);

        int Delete(string strHQL);

        IList Load(string strHql);
    }
}
