using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using NHibernate.Criterion;

namespace DataDeal.DoctorOrderPrice
{
    /// <summary>
    /// Charge detail rows for orders. Insert and delete work on whole entities, while search takes
    /// named criteria.
    /// </summary>
    interface IOrdersCostsDAO<T>
    {
        /// <summary>
        /// 添加收费明细信息
        /// </summary>
        /// <param name="entity">待添加的收费明细实体</param>
        void InsertOrderCosts(T entity);

        /// <summary>
        /// 删除收费明细信息
        /// </summary>
        /// <param name="entity">待删除的收费明细实体</param>
        void DeleteOrderCost(T entity);

        #region 数据检索（readonly）

        /// <summary>
        /// 根据条件查询收费明细列表
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        /// <returns>收费明细实体列表</returns>
        List<T> SearchOrderCostList(Dictionary<string, object> hqlCriteria);

        #endregion
    }
}
