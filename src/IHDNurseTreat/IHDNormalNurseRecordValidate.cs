namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 护理记录单计算规则
    /// </summary>
    public class IHDNormalNurseRecordValidate : BaseValidate
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public IHDNormalNurseRecordValidate()
        {

        }
    }
}
