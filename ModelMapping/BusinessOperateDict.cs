namespace ModelMapping
{
    /// <summary>
    /// BUSINESS_OPERATE_DICT: the business operations and their text.
    /// </summary>
    public class BusinessOperateDict
    {
        public virtual decimal BusinessOperateId { get; set; }

        public virtual string BusinessOperateText { get; set; }
    }
}
