/*
 * Five-part key that places a line on a printed order sheet by patient, visit, sheet type, page
 * and line, with every number non-nullable.
 */
namespace ModelMapping
{
    /// <summary>
    /// The key of ORDERS_SHEET_IMAGE.
    /// </summary>
    public class OrdersSheetImageId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal OrderSheetType { get; set; }

        public virtual decimal PageNo { get; set; }

        public virtual decimal LineNo { get; set; }
    }
}
