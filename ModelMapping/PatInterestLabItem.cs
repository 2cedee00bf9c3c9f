namespace ModelMapping
{
    /// <summary>
    /// 病人感兴趣检验项目 PAT_INTEREST_LAB_ITEM
    /// </summary>
    public class PatInterestLabItem
    {
        public virtual PatInterestLabItemId Id { get; set; }
    }
}
