namespace ModelMapping
{
    /// <summary>
    /// DRUG_NAME_DICT 的主键
    /// </summary>
    public class DrugNameDictId : CompositeKey
    {
        public string DrugCode { get; set; }

        public string DrugName { get; set; }
    }
}
