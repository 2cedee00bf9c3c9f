using EMRS.DataModel;

namespace DataDeal.IHDDataView
{
    /// <summary>
    /// 影像检验主表数据验证类
    /// </summary>
    public class ExamMasterItemDataValidate:BaseValidate
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExamMasterItemDataValidate()
        {
        }
    }
}
