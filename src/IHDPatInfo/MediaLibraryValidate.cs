using ModelMapping;

namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 对象模型真实性验证类
    /// </summary>
    public class MediaLibraryValidate : BaseValidate
    {
        #region 构造器

        /// <summary>
        /// 对象模型真实性验证类构造函数
        /// </summary>
        public MediaLibraryValidate()
        {
        }

        #endregion
    }
}
