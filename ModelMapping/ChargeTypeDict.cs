namespace ModelMapping
{
    /// <summary>
    /// CHARGE_TYPE_DICT: 费别字典
    /// </summary>
    public class ChargeTypeDict
    {
        public virtual string ChargeTypeCode { get; set; }

        public virtual string StorageType { get; set; }
    }
}
