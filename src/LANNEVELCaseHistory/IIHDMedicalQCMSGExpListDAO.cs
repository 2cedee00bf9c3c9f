/*
 * Declares one loader that runs a query string and returns its rows untyped.
 */
using System.Collections;

namespace DataDeal.LANNEVELCaseHistory
{
    /// <summary>
    /// 病历质控信息导出列表DAO接口: 按给定的SQL加载数据，每行为一个object[]
    /// </summary>
    public interface IIHDMedicalQCMSGExpListDAO<T>
    {
        IList Load(string strHql);
    }
}
