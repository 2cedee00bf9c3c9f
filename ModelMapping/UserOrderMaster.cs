/*
 * Master row of a user's grouped orders: a group order ID, a title and a database user name.
 */
namespace ModelMapping
{
    /// <summary>
    /// USER_ORDER_MASTER: 个性医嘱组合.
    /// </summary>
    public class UserOrderMaster
    {
        public virtual string GroupOrderId { get; set; }

        public virtual string Title { get; set; }

        public virtual string DbUser { get; set; }
    }
}
