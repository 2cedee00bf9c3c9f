namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 病人就诊
    /// </summary>
    public interface IPatVisit<T>
    {
       /// <summary>
       /// 获得最大的VisitID
       /// </summary>
       /// <param name="strHql"></param>
       /// <param name="nVisitId"></param>
       int GetMaxVisitId(string strHql,ref int nVisitId);


        /// <summary>
        /// 获得拟获取的病历列表
        /// </summary>
        /// <param name="clsVisitAndDiagnoseQuery"></param>
        /// <param name="strHql"></param>
        /// <param name="clsListIHDVisitInfo"></param>
        /// <returns></returns>
        int GetPatVisitDiagnosis(EMRS.DataModel.IHDVisitAndDiagnoseQuery clsVisitAndDiagnoseQuery, string strHql, ref EMRS.DataModel.IHDVisitInfoList clsListIHDVisitInfo);

        /// <summary>
        /// 获得拟获取的病历列表
        /// </summary>
        /// <param name="clsVisitAndDiagnoseQuery"></param>
        /// <param name="strHql"></param>
        /// <param name="clsListIHDVisitInfo"></param>
        /// <returns></returns>
        int GetPatVisitDiagnosis_forCDR(EMRS.DataModel.IHDVisitAndDiagnoseQuery clsVisitAndDiagnoseQuery, string strHql, ref EMRS.DataModel.IHDVisitInfoList clsListIHDVisitInfo);

        /// <summary>
        /// 执行摘要信息存储过程
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="clsAutoGetSummaryInfoList"></param>
        /// <returns></returns>
        int AutoGetSummaryInfo(string strSql, ref EMRS.DataModel.IHDAutoGetSummaryInfoList clsAutoGetSummaryInfoList);
    }
}
