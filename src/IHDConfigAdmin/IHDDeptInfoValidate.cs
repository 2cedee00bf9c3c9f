namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 科室信息验证类
    /// </summary>
    public class IHDDeptInfoValidate:BaseValidate
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public IHDDeptInfoValidate()
        {
        }
    }
}
