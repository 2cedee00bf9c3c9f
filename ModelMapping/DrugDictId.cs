namespace ModelMapping
{
    /// <summary>
    /// The key of DRUG_DICT.
    /// </summary>
    public class DrugDictId : CompositeKey
    {
        public virtual string DrugCode { get; set; }

        public virtual string DrugSpec { get; set; }
    }
}
