/*
 * Holds the clinic price and the price for one clinic type and charge type pair, which is given in
 * Id.
 */
namespace ModelMapping
{
    /// <summary>
    /// SPECIAL_REGIST_PRICE: 各挂号类别、费别的挂号费和诊疗费
    /// </summary>
    public class SpecialRegistPrice
    {
        public virtual SpecialRegistPriceId Id { get; set; }

        public virtual decimal? ClinicPrice { get; set; }

        public virtual decimal? Price { get; set; }
    }
}
