/*
 * Loads a patient exam list from query text into the ref argument.
 */
using EMRS.DataModel;
using NHibernate;

namespace DataDeal.IHDExamInfo
{
    public interface IHDPatExamDAO<T>
    {
        int Load(string strHql,
                 ref IHDPatExamList patExamList);
    }
}
