using System.Collections.Generic;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDSystemPolicy
{
    /// <summary>
    /// 系统策略的接口继承DAO接口规范，以规范系统策略的增删改查接口
    /// </summary>
    public interface ISystemPolicyDAO : IDAO<ModelMapping.SystemPolicy>
    {
        /// <summary>
        /// 根据hql条件批量修改系统策略
        /// </summary>
        /// <param name="hqlCriteria">修改条件</param>
        /// <returns></returns>
        int UpdateWithHql(Dictionary<string, object> hqlCriteria);
    }
}
