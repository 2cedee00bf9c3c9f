/*
 * Describes one charge exception for a charge type, item class, item code and spec, with a
 * proportion given as two integers and a double free limit.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 收费特殊例外.
    /// </summary>
    public class LANNEVELChargeSpecialExcept
    {
        public string strChargeType { get; set; }

        /// <summary>
        /// Nullable, so an unset class stays null rather than the enum default 0, which names no
        /// member.
        /// </summary>
        public LANNEVELEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemSpec { get; set; }

        public int? nProportionNumerator { get; set; }

        public int? nProportionDenominator { get; set; }

        public double? dFreeLimit { get; set; }
    }
}
