/*
 * Maps one DELIVER_RANK_DICT row: a rank code and name with an input code, a nullable serial
 * number and a priority.
 */
namespace ModelMapping
{
    /// <summary>
    /// DELIVER_RANK_DICT
    /// </summary>
    public class DeliverRankDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string DeliverRankCode { get; set; }

        public virtual string DeliverRankName { get; set; }

        public virtual string InputCode { get; set; }

        public virtual decimal? Priority { get; set; }
    }
}
