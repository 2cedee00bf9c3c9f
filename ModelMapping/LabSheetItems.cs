/*
 * A row of LAB_SHEET_ITEMS, located by sheet ID and item code through the composite Id.
 */
namespace ModelMapping
{
    /// <summary>
    /// 采血单项目 LAB_SHEET_ITEMS
    /// </summary>
    public class LabSheetItems
    {
        public virtual LabSheetItemsId Id { get; set; }

        public virtual decimal? LabItemNo { get; set; }

        public virtual string LabItemName { get; set; }
    }
}
