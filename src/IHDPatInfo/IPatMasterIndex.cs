namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 病人主索引
    /// </summary>
    public interface IPatMasterIndex<T>
    {
        #region 患者基本信息相关

        /// <summary>
        /// 获取指定时间范围内的病人基本信息
        /// </summary>
        /// <param name="nPageIndex"></param>
        /// <param name="nPageSize"></param>
        /// <param name="nRecordCount"></param>
        /// <param name="nPageCount"></param>
        /// <param name="strHql"></param>
        /// <param name="clsListPatBasicInfo"></param>
        /// <returns></returns>
        int GetPatBasicInfo(int nPageIndex,int nPageSize,int nRecordCount,ref int nPageCount, string strHql,ref EMRS.DataModel.IHDPatBasicInfoList clsListPatBasicInfo);

        #endregion


        #region 患者访问信息相关

        /// <summary>
        /// 获取指定时间范围内的病人访问信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatVisitInfo"></param>
        /// <returns></returns>
        int GetPatVisitInfo(string strHql, ref EMRS.DataModel.IHDPatVisitInfoList clsListPatVisitInfo);
        //患者访问记录
        int GetPatVisitInfo_forCDR(string strHql, ref EMRS.DataModel.IHDPatVisitInfoList clsListPatVisitInfo);
        /// <summary>
        /// 获取病人所有的访问信息（为查阅病历准备）
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatVisitRec"></param>
        /// <returns></returns>
        int GetPatVisitRecords(string strHql, ref EMRS.DataModel.IHDPatVisitRecordList clsListPatVisitRec);


        /// <summary>
        /// 更新访问次数
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        int UpdatePatVisitInfo(string strHql);

        #endregion



        #region 在院病人相关

        /// <summary>
        /// 获得在院病人的基本信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsInPatBasicInfo"></param>
        /// <returns></returns>
        int GetInPatBasicInfo(string strHql, ref EMRS.DataModel.IHDInPatBasicInfo clsInPatBasicInfo);


        /// <summary>
        /// 获得在院病人的基本信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListInPatBasicInfo"></param>
        /// <returns></returns>
        int GetInPatBasicInfoList(string strHql, ref EMRS.DataModel.IHDInPatBasicInfoList clsListInPatBasicInfo);


        /// <summary>
        /// 获得病人ID
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="strPatID"></param>
        /// <returns></returns>
        int GetPatIDByInpNo(string strHql, ref string strPatID);

        #endregion


        #region 历史病人相关

        /// <summary>
        /// 获得历史病人的记录数
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        int GetPatBasicInfoCount(string strHql, ref int nCount);

        #endregion

        #region 统计查询相关

        /// <summary>
        /// 已出院患者住院综合信息表（OPERATION表和PATGNOS表）
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatInHosSyntheticInfo"></param>
        /// <returns></returns>
        int SearchPatInHospitalInfo(string strHql, ref EMRS.DataModel.IHDPatInHospitalSyntheticInfoList clsListPatInHosSyntheticInfo);

        //专用统计接口
        int SearchPatInHosInfo(string strHql, ref EMRS.DataModel.IHDPatInHospitalSyntheticInfoList clsListPatInHosSyntheticInfo);

        /// <summary>
        /// 取科室下的出院患者信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatInfoForCalculate"></param>
        /// <returns></returns>
        int GetPatInHospitalInfoByDeptCode(string strHql, ref EMRS.DataModel.IHDPatInfoForCalculateList clsListPatInfoForCalculate);

        /// <summary>
        /// 取科室下的出院患者医保信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListInPatInsuranceInfo"></param>
        /// <returns></returns>
        int GetInPatInsuranceInfoByDept(string strHql, ref EMRS.DataModel.IHDInPatInsuranceInfoList clsListInPatInsuranceInfo);

        #endregion



        #region 病案首页相关

        /// <summary>
        /// 病案首页手术信息
        /// </summary>
        /// <param name="nPageIndex"></param>
        /// <param name="nPageSize"></param>
        /// <param name="nRecordCount"></param>
        /// <param name="nPageCount"></param>
        /// <param name="strHql"></param>
        /// <param name="clsListOutPatInfo"></param>
        /// <returns></returns>
        int SearchPatOutHospitalOperation(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strHql, ref EMRS.DataModel.IHDOutPatInfoList clsListOutPatInfo);


        /// <summary>
        /// 病案首页诊断信息
        /// </summary>
        /// <param name="nPageIndex"></param>
        /// <param name="nPageSize"></param>
        /// <param name="nRecordCount"></param>
        /// <param name="nPageCount"></param>
        /// <param name="strHql"></param>
        /// <param name="clsListOutPatInfo"></param>
        /// <returns></returns>
        int SearchPatDiagnosis(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strHql, ref EMRS.DataModel.IHDOutPatInfoList clsListOutPatInfo);


        #endregion


        #region 病案首页相关

        /// <summary>
        /// 获取病案首页的条目数量
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        int GetPatOutHospitalCount(string strHql, ref int nCount);

        #endregion


        #region 关于归档以来查询病人信息有可能为null问题的解决办法

        /// <summary>
        /// 获取病人最后一次访问的信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsPatVisitInfo"></param>
        /// <returns></returns>
        int GetPatVisitLastInfo(string strHql, ref EMRS.DataModel.IHDPatVisitInfo clsPatVisitInfo);

        /// <summary>
        /// 获取患者信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatBasicInfo"></param>
        /// <returns></returns>
        int GetPatBasicInfo(string strHql, ref EMRS.DataModel.IHDPatBasicInfoList clsListPatBasicInfo);

        /// <summary>
        /// 病案首页手术信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListOutPatInfo"></param>
        /// <returns></returns>
        int SearchPatOutHospitalOperation(string strHql, ref EMRS.DataModel.IHDOutPatInfoList clsListOutPatInfo);

        /// <summary>
        /// 病案首页诊断信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListOutPatInfo"></param>
        /// <returns></returns>
        int SearchPatDiagnosis(string strHql, ref EMRS.DataModel.IHDOutPatInfoList clsListOutPatInfo);

        /// <summary>
        /// 获取病人单位名称
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="strUnitInContract"></param>
        /// <returns></returns>
        int GetPatUnitInContractInfo(string strHql, ref string strUnitInContract);

        /// <summary>
        /// 病案首页传染病信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListCommunicableDiseaseInfo"></param>
        /// <returns></returns>
        int GetCommunicableDiseaseInfo(string strHql, ref EMRS.DataModel.IHDCommunicableDiseaseInfoList clsListCommunicableDiseaseInfo);

        #endregion
    }
}
