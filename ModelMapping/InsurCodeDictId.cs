namespace ModelMapping
{
    /// <summary>
    /// The key of INSUR_CODE_DICT: CHARGE_TYPE, YBDM.
    /// </summary>
    public class InsurCodeDictId : CompositeKey
    {
        public virtual string ChargeType { get; set; }

        public virtual string Ybdm { get; set; }
    }
}
