using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// 检查项目数据校验
    /// </summary>
    public class ExamItemsValidate : BaseValidate
    {
    }
}
