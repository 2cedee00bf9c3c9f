namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 获得门诊信息，如门诊号等...
    /// </summary>
    public interface IClinicMaster<T>
    {
        /// <summary>
        /// 查询病人的当次门诊的基本信息和诊断信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="strPatientID"></param>
        /// <param name="lstVisitRecord"></param>
        /// <returns></returns>
        int SearchVisitRecords(string strHql, string strPatientID, ref EMRS.DataModel.IHDVisitRecordList lstVisitRecord);


        /// <summary>
        /// 获得门诊病人的个人信息，从Outpatient_Info和Patient_Info表联合查询
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsOutpatientInfo"></param>
        /// <returns></returns>
        int GetOutpatientInfo(string strHql, ref EMRS.DataModel.IHDOutpatientInfo clsOutpatientInfo);


        /// <summary>
        /// 获得病人最后一次门诊的基本信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsOutpatientInfo"></param>
        /// <returns></returns>
        int GetOutpatientLastInfo(string strHql, ref EMRS.DataModel.IHDOutpatientInfo clsOutpatientInfo);

        /// <summary>
        /// 获取门诊病历索引,从医嘱系统表取数据
        /// </summary>
        /// <param name="clsVisitAndDiagnoseQuery"></param>
        /// <param name="strHql"></param>
        /// <param name="clsListIHDVisitInfo"></param>
        /// <returns></returns>
        int GetClinicRecords(EMRS.DataModel.IHDVisitAndDiagnoseQuery clsVisitAndDiagnoseQuery, string strHql, ref EMRS.DataModel.IHDVisitInfoList clsListIHDVisitInfo);

        /// <summary>
        /// 获取门诊病历索引,从cdr系统表取数据
        /// </summary>
        /// <param name="clsVisitAndDiagnoseQuery"></param>
        /// <param name="strHql"></param>
        /// <param name="clsListIHDVisitInfo"></param>
        /// <returns></returns>
        int GetClinicRecords_froCDR(EMRS.DataModel.IHDVisitAndDiagnoseQuery clsVisitAndDiagnoseQuery, string strHql, ref EMRS.DataModel.IHDVisitInfoList clsListIHDVisitInfo);
        
    }
}
