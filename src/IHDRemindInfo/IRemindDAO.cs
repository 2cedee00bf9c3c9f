using System.Collections.Generic;

namespace DataDeal.IHDRemindInfo
{
    /// <summary>
    /// 用于DAO层实现插入提醒记录(也涉及删除所有的提醒记录)
    /// </summary>
    public interface IRemindDAO<T>
    {
        /// <summary>
        /// 删除多条记录
        /// </summary>
        int Delete(string sHql);

        /// <summary>
        /// 通过hql获取提醒列表
        /// </summary>
        System.Collections.IList Load(string strHql);

        /// <summary>
        /// 保存提醒
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        ModelMapping.Remind Save(ModelMapping.Remind entity);

        /// <summary>
        /// 编辑更新提醒
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        ModelMapping.Remind Update(ModelMapping.Remind entity);
    }
}
