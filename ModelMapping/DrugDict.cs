namespace ModelMapping
{
    /// <summary>
    /// DRUG_DICT: 药品字典.
    /// </summary>
    public class DrugDict
    {
        public virtual DrugDictId Id { get; set; }

        public virtual string Units { get; set; }

        public virtual string DoseUnits { get; set; }

        public virtual decimal? DosePerUnit { get; set; }
    }
}
