namespace ModelMapping
{
    /// <summary>
    /// DRUG_NAME_DICT: 药品名称字典
    /// </summary>
    public class DrugNameDict
    {
        public virtual DrugNameDictId Id { get; set; }
    }
}
