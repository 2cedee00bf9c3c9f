namespace ModelMapping
{
    /// <summary>
    /// The key of DRUG_NAME_DICT.
    /// </summary>
    public class DrugNameDictId : CompositeKey
    {
        public virtual string DrugCode { get; set; }

        public virtual string DrugName { get; set; }
    }
}
