namespace ModelMapping
{
    /// <summary>
    /// CHARGE_TYPE_DICT: 费别字典, looked up by the charge type's name.
    /// </summary>
    public class ChargeTypeDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string ChargeTypeCode { get; set; }

        public virtual string ChargeTypeName { get; set; }

        public virtual decimal? ChargePriceIndicator { get; set; }

        public virtual decimal? ChargeWay { get; set; }

        public virtual string CheckDrug { get; set; }
    }
}
