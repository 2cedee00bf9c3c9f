namespace DataDeal.IHDSystemPolicy
{
    /// <summary>
    /// 获取系统策略值，就是操作系统策略中的键值信息，将键值串转换成需要的数据类型返回
    /// </summary>
    public interface ISystemPolicyRule:IValidatenable<ISystemPolicyValidater>
    {
        /// <summary>
        /// 基础字典修改策略验证开关 true/false
        /// </summary>
        /// <param name="bEnabled"></param>
        /// <returns></returns>
        int GetDoctorDeptSwitch(ref bool bEnabled);

        /// <summary>
        /// 基础字典修改策略验证开关 true/false
        /// </summary>
        /// <param name="bEnabled"></param>
        /// <returns></returns>
        int GetNurseWardSwitch(ref bool bEnabled);

        /// <summary>
        /// 非配置策略验证开关 true/false
        /// </summary>
        /// <param name="bEnabled"></param>
        /// <returns></returns>
        int GetOtherPlaceTreatSwitch(ref bool bEnabled);

        /// <summary>
        /// 暂存验证模式  Save1/Save2
        /// </summary>
        /// <param name="clsSaveMarkList"></param>
        /// <returns></returns>
        int GetSaveMarkSwitch(ref EMRS.DataModel.IHDEnumSaveMarkModeList clsSaveMarkList);

        /// <summary>
        /// 电脑验证方式UserName|CA
        /// </summary>
        /// <param name="clsValidateMode"></param>
        /// <returns></returns>
        int GetComputerValidateMode(ref EMRS.DataModel.IHDEnumComputerValidList clsValidateMode);

        /// <summary>
        /// 电脑验证策略 true/false
        /// </summary>
        /// <param name="bEnabled"></param>
        /// <returns></returns>
        int GetComputerPositionRestrictSwitch(ref bool bEnabled);

        /// <summary>
        /// 检索病人病历最大记录数
        /// </summary>
        /// <param name="nMaxRecords"></param>
        /// <returns></returns>
        int GetMaxSearchRecords(ref int nMaxRecords);

        /// <summary>
        /// 归档定时任务配置 提交转抄归档天数
        /// </summary>
        /// <param name="nDays"></param>
        /// <returns></returns>
        int GetAutoCommitStudyMRDays(ref int nDays);

        /// <summary>
        /// 归档定时任务配置 界面实时刷新时间
        /// </summary>
        /// <param name="nDays"></param>
        /// <returns></returns>
        int GetAutoCommitDeadMRDays(ref int nDays);

        /// <summary>
        /// 获取激活模块提醒刷新的时间间隔
        /// </summary>
        /// <param name="nActTempInterval"></param>
        /// <returns></returns>
        int GetActTempInterval(ref int nActTempInterval);

        /// <summary>
        /// 获取激活模块保存病历的时间间隔
        /// </summary>
        /// <param name="nActBackupInterval"></param>
        /// <returns></returns>
        int GetActBackupInterval(ref int nActBackupInterval);

        /// <summary>
        /// 获取线程提示时间
        /// </summary>
        /// <param name="nThreadSleepTime"></param>
        /// <returns></returns>
        int GetThreadSleepTime(ref int nThreadSleepTime);

        /// <summary>
        /// 设置保密病历数据过滤开关
        /// </summary>
        /// <param name="bEnabled"></param>
        /// <returns></returns>
        int SetSecretDataFilterSwitch(bool bEnabled);

        /// <summary>
        /// 基础字典修改策略验证开关 true/false
        /// </summary>
        /// <param name="bEnabled"></param>
        /// <returns></returns>
        int SetDoctorDeptSwitch(bool bEnabled);

        /// <summary>
        /// 基础字典修改策略验证开关 true/false
        /// </summary>
        /// <param name="bEnabled"></param>
        /// <returns></returns>
        int SetNurseWardSwitch(bool bEnabled);

        /// <summary>
        /// 非配置策略验证开关 true/false
        /// </summary>
        /// <param name="bEnabled"></param>
        /// <returns></returns>
        int SetOtherPlaceTreatSwitch(bool bEnabled);

        /// <summary>
        /// 暂存验证模式  Save1/Save2
        /// </summary>
        /// <param name="strSaveMark"></param>
        /// <returns></returns>
        int SetSaveMarkSwitch(string strSaveMark);

        /// <summary>
        /// 电脑验证方式UserName|CA
        /// </summary>
        /// <param name="strUserInfo"></param>
        /// <returns></returns>
        int SetComputerValidateMode(string strUserInfo);

        /// <summary>
        /// 电脑验证策略 true/false
        /// </summary>
        /// <param name="bEnabled"></param>
        /// <returns></returns>
        int SetComputerPositionRestrictSwitch(bool bEnabled);

        /// <summary>
        /// 设置检索病人病历最大记录数
        /// </summary>
        /// <param name="nMaxRecords"></param>
        /// <returns></returns>
        int SetMaxSearchRecords(int nMaxRecords);

        /// <summary>
        /// 归档定时任务配置 提交转抄归档天数
        /// </summary>
        /// <param name="nDays"></param>
        /// <returns></returns>
        int SetAutoCommitStudyMRDays(int nDays);

        /// <summary>
        /// 归档定时任务配置 界面实时刷新时间
        /// </summary>
        /// <param name="nDays"></param>
        /// <returns></returns>
        int SetAutoCommitDeadMRDays(int nDays);

        /// <summary>
        /// 获取病历用户执业过滤 true/false
        /// </summary>
        /// <param name="eUserValidMode"></param>
        /// <returns></returns>
        int GetUserValidMode(ref EMRS.DataModel.IHDEnumUserValidMode eUserValidMode);

        /// <summary>
        /// 设置病历用户执业过滤 true/false
        /// </summary>
        /// <param name="eUserValidMode"></param>
        /// <returns></returns>
        int SetUserValidMode(EMRS.DataModel.IHDEnumUserValidMode eUserValidMode);

        /// <summary>
        /// 设置激活模块提醒刷新的时间间隔
        /// </summary>
        /// <param name="nActTempInterval">小于1分钟的时间间隔，单位为秒</param>
        /// <returns></returns>
        int SetActTempInterval(int nActTempInterval);

        /// <summary>
        /// 设置激活模块保存病历的时间间隔
        /// </summary>
        /// <param name="nActBackupInterval">小于1分钟的时间间隔，单位为秒</param>
        /// <returns></returns>
        int SetActBackupInterval(int nActBackupInterval);

        /// <summary>
        /// 设置线程提示时间
        /// </summary>
        /// <param name="nThreadSleepTime"></param>
        /// <returns></returns>
        int SetThreadSleepTime(int nThreadSleepTime);

        /// <summary>
        /// 获取自动更新级别
        /// </summary>
        /// <param name="eSystemUpdateLevel"></param>
        /// <returns></returns>
        int GetSystemUpdateLevel(ref EMRS.DataModel.IHDEnumSystemUpdateLevel eSystemUpdateLevel);

        /// <summary>
        /// 获取检查软件配置警告弹出次数
        /// </summary>
        /// <param name="nStatus"></param>
        /// <returns></returns>
        int GetExamBilling(ref int nStatus);
    }
}
