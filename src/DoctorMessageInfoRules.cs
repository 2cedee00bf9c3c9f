namespace DataDeal
{
    /// <summary>
    /// 医生消息的规则类: ICIHDDBIFDiag hands it out; nothing calls a member of it yet.
    /// </summary>
    public class DoctorMessageInfoRules : CIHDDBBase
    {
    }
}
