/*
 * Maps one CUR_PRICES row: the standard, preferential and foreign prices of an item identified by
 * class, code, spec and units.
 */
namespace ModelMapping
{
    /// <summary>
    /// CUR_PRICES: 项目的现行价格.
    /// </summary>
    public class CurPrices
    {
        public virtual CurPricesId Id { get; set; }

        public virtual decimal? Price { get; set; }

        public virtual decimal? PreferPrice { get; set; }

        public virtual decimal? ForeignerPrice { get; set; }
    }
}
