namespace ModelMapping
{
    /// <summary>
    /// ORDERS_SHEET_IMAGE: 医嘱单书写标记, one row a line of a printed order sheet.
    /// </summary>
    public class OrdersSheetImage
    {
        public virtual OrdersSheetImageId Id { get; set; }

        public virtual decimal? OrderNo { get; set; }

        public virtual decimal? OrderSubNo { get; set; }

        public virtual string Description { get; set; }

        public virtual decimal? StartPageNo { get; set; }

        public virtual decimal? StartLineNo { get; set; }
    }
}
