using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// 检查申请主信息数据校验
    /// </summary>
    public class ExamMasterValidate : BaseValidate
    {
    }
}
