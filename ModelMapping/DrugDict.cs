namespace ModelMapping
{
    /// <summary>
    /// DRUG_DICT
    /// </summary>
    public class DrugDict
    {
        public virtual DrugDictId Id { get; set; }
    }
}
