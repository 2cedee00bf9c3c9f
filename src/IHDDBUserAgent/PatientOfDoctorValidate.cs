using EMRS.DataModel;


namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// 主刀医生的输入验证类
    /// </summary>
    public class PatientOfDoctorValidate :  IPatientOfDoctorValidater
    {
    }

    /// <summary>
    /// 审计记录的输入验证类
    /// </summary>
    public class DbaCommonAuditTrailValidater
    {
      
    }
}
