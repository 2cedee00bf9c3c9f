namespace ModelMapping
{
    /// <summary>
    /// key of APPLY_CHECK_ITEM
    /// </summary>
    public class ApplyCheckItemId : CompositeKey
    {
        public string ApplyNum { get; set; }

        public string CheckName { get; set; }
    }
}
