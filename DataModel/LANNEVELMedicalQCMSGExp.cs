namespace EMRS.DataModel
{
    /// <summary>
    /// 病历质控信息导出行
    /// </summary>
    public class LANNEVELMedicalQCMSGExp
    {
    }
}
