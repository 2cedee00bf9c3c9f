namespace DataDeal.IHDRemindInfo
{
    /// <summary>
    /// 用于DAO层追加保存、编辑更新、删除时间轴信息
    /// </summary>
    public interface ITrailItemsDAO<T>
    {
        /// <summary>
        /// 保存提醒信息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        T Save(T entity);

        /// <summary>
        /// 编辑更新提醒信息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        T Update(T entity);

        /// <summary>
        /// 删除提醒信息(注意需要先把该事项提醒，没有完成之前提醒的对象设置为删除之后操作)
        /// </summary>
        void Delete(T entity);
    }
}
