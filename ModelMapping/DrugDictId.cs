namespace ModelMapping
{
    /// <summary>
    /// The key of DRUG_DICT: DRUG_CODE, DRUG_SPEC, DRUG_INDICATOR.
    /// </summary>
    public class DrugDictId : CompositeKey
    {
        public virtual string DrugCode { get; set; }

        public virtual string DrugSpec { get; set; }

        public virtual decimal DrugIndicator { get; set; }
    }
}
