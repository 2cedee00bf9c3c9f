/*
 * Contract for entity T: save it, update or delete by query string, and load an untyped list.
 */
using System.Collections;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 护理记录单DAO接口
    /// </summary>
    public interface IIHDNormalNurseRecordDAO<T>
    {
        T Save(T entity);

        int Update(string strHQL);

        int Delete(string strHQL);

        IList Load(string strHql);
    }
}
