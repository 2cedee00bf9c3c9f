/*
 * A row of LAB_SHEET_MASTER, keyed in Mappings by LabSheetId, whose column is LAB_SHEET_ID.
 */
namespace ModelMapping
{
    /// <summary>
    /// 采血单 LAB_SHEET_MASTER
    /// </summary>
    public class LabSheetMaster
    {
        public virtual string LabSheetId { get; set; }

        public virtual string ClassName { get; set; }

        public virtual string PerformedBy { get; set; }
    }
}
