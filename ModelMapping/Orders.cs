namespace ModelMapping
{
    /// <summary>
    /// ORDERS: 医嘱.
    /// </summary>
    public class Orders
    {
        public virtual OrdersId Id { get; set; }

        public virtual decimal? RepeatIndicator { get; set; }
    }
}
