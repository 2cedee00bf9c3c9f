using ModelMapping;



namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 危重病护理计划模板验证类
    /// </summary>
    public class CriticaltendPlanTemplateValidate : BaseValidate
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CriticaltendPlanTemplateValidate()
        {
        }
    }
}
