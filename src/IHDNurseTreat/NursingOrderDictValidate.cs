using ModelMapping;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 对象模型真实性验证类
    /// </summary>
    public class NursingOrderDictValidate : BaseValidate
    {
        #region 构造器


        /// <summary>
        /// 对象模型真实性验证类构造函数
        /// </summary>
        public NursingOrderDictValidate()
        {

        }
        #endregion
    }
}
