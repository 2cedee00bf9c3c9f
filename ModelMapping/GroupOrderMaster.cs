namespace ModelMapping
{
    /// <summary>
    /// GROUP_ORDER_MASTER: 医嘱组合主记录.
    /// </summary>
    public class GroupOrderMaster
    {
        public virtual string GroupOrderId { get; set; }
    }
}
