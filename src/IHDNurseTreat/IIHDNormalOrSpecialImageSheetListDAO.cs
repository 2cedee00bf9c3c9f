/*
 * Defines save for entity T, int-returning update and delete by query string, and non-generic list
 * loading.
 */
using System.Collections;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 普通或特殊病人体温单DAO接口
    /// </summary>
    public interface IIHDNormalOrSpecialImageSheetListDAO<T>
    {
        T Save(T entity);

        int Update(string strHQL);

        int Delete(string strHQL);

        IList Load(string strHql);
    }
}
