using ModelMapping;

namespace DataDeal.IHDWaitQueueAdmin
{
    /// <summary>
    /// 病历等待队列信息操作（此类为数据校验类）
    /// </summary>
    public class IHDWaitQueueInfoValidate : BaseValidate
    {
        /// <summary>
        /// 病历等待队列信息操作（此类为数据校验类）的构造方法
        /// </summary>
        public IHDWaitQueueInfoValidate()
        {

        }



    }
}
