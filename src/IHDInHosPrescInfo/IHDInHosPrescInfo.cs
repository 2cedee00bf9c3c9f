namespace DataDeal.IHDInHosPrescInfo
{
    /// <summary>
    /// 住院处方暂存主记录DAO接口
    /// </summary>
    public interface IDrugPrescMasterTempDAO<T>
    {
        /// <summary>
        /// 保存临时处方记录
        /// </summary>
        T Save(T entity);

        /// <summary>
        /// 按HQL修改临时处方记录
        /// </summary>
        int Update(string strHQL);

        /// <summary>
        /// 按HQL删除临时处方记录
        /// </summary>
        int Delete(string strHQL);

        /// <summary>
        /// 执行SQL取单个数值（如序列）
        /// </summary>
        int UniqueValue(string strHQL);
    }

    /// <summary>
    /// 住院处方暂存明细DAO接口
    /// </summary>
    public interface IDrugPrescDetailTempDAO<T>
    {
        /// <summary>
        /// 保存临时处方明细
        /// </summary>
        T Save(T entity);

        /// <summary>
        /// 删除某个临时处方明细
        /// </summary>
        int DeleteInHosPrescTempDetail(string strHql);
    }

    /// <summary>
    /// 住院处方及在院病人信息查询DAO的标记接口：实现它的DAO把查询结果填入T
    /// (IHDInHosPrescListDAO 取处方列表, IHDInpPatInfoDAO 取病人信息)，两者没有共同的方法。
    /// </summary>
    public interface IIHDInHosPrescListDAO<T>
    {
    }
}
