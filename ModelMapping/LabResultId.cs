namespace ModelMapping
{
    /// <summary>
    /// key of LAB_RESULT
    /// </summary>
    public class LabResultId : CompositeKey
    {
        public string TestNo { get; set; }

        public decimal? ItemNo { get; set; }
    }
}
