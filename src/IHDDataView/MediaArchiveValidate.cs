using EMRS.DataModel;

namespace DataDeal.IHDDataView
{
    /// <summary>
    /// 影像归档验证类
    /// </summary>
    public class MediaArchiveValidate:BaseValidate
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MediaArchiveValidate()
        {}
    }
}
