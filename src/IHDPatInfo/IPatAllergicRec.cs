namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 病人过敏史
    /// </summary>
    public interface IPatAllergicRec<T>
    {
        /// <summary>
        /// 获取病人的过敏记录
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatAllergicRec"></param>
        /// <returns></returns>
        int GetPatAllergicRec(string strHql, ref EMRS.DataModel.IHDPatAllergicRecList clsListPatAllergicRec);

        /// <summary>
        /// 删除病人的过敏记录
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        int DeletePatAllergicRec(string strHql);

        /// <summary>
        /// 插入病人的过敏记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertPatAllergicRec(T entity);
    }
}
