namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 多媒体信息库
    /// </summary>
    public interface IMediaLibrary<T>
    {
        /// <summary>
        /// 检索病人的多媒体信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListMediaLibraryInfo"></param>
        /// <returns></returns>
        int SearchMediaLibrary(string strHql, ref EMRS.DataModel.IHDMediaLibraryInfoList clsListMediaLibraryInfo);


        /// <summary>
        /// 查询多媒体序列号
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="lSerialNo"></param>
        /// <returns></returns>
        int FetchMediaLibrarySerialNo(string strHql, ref long lSerialNo);

        /// <summary>
        /// 插入多媒体信息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertMediaLibrary(T entity);

        /// <summary>
        /// 删除多媒体信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        int DeleteMediaLibrary(string strHql);


        /// <summary>
        /// 更新多媒体信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        int UpdateMediaLibrary(string strHql);
    }
}
