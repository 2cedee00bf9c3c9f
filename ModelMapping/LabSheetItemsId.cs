namespace ModelMapping
{
    /// <summary>
    /// key of LAB_SHEET_ITEMS
    /// </summary>
    public class LabSheetItemsId : CompositeKey
    {
        public string LabSheetId { get; set; }

        public string LabItemCode { get; set; }
    }
}
