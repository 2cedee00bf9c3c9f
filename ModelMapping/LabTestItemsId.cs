namespace ModelMapping
{
    /// <summary>
    /// key of LAB_TEST_ITEMS
    /// </summary>
    public class LabTestItemsId : CompositeKey
    {
        public string TestNo { get; set; }

        public decimal? ItemNo { get; set; }
    }
}
