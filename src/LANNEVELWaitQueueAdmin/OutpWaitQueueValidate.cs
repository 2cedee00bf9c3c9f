namespace DataDeal.LANNEVELWaitQueueAdmin
{
    /// <summary>
    /// 门诊候诊队列信息操作（此类为数据校验类）
    /// </summary>
    public class OutpWaitQueueValidate : BaseValidate
    {
    }
}
