namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 在院病人
    /// </summary>
    public interface IPatsInHospital<T>
    {
        #region 在院病人相关

        /// <summary>
        /// 更新在院病人基本信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        int UpdateInPatBasicInfo(string strHql);

        /// <summary>
        /// 获得病人ID
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="strPatientID"></param>
        /// <returns></returns>
        int GetInHospitalPatientID(string strHql, ref string strPatientID);

        
        #endregion


        /// <summary>
        /// 检索系统中是否存在记录
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        int GetPatCount(string strHql,ref int nCount);

        /// <summary>
        /// 某个科室下病种数量
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="clsListCountInfo"></param>
        /// <returns></returns>
        int GetConCount(string strSql, ref EMRS.DataModel.IHDCountInfoList clsListCountInfo);

        /// <summary>
        /// 病人数量列表
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="clsListINPatientInfo"></param>
        /// <returns></returns>
        int GetPatientInfoList(string strSql, ref EMRS.DataModel.IHDINPatientInfoList clsListINPatientInfo);

        /// <summary>
        /// 更新住院病人病床数据
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        int UpdateBedNoByPatientId(string strHql);
        
    }
}
