/*
 * A special charge rule for one charge type and one item given by class, code and spec. It holds a
 * proportion as numerator and denominator, and a free limit.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 收费特殊项目.
    /// </summary>
    public class IHDChargeSpecialExcept
    {
        public string strChargeType { get; set; }

        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemSpec { get; set; }

        public int? nProportionNumerator { get; set; }

        public int? nProportionDenominator { get; set; }

        public double? dFreeLimit { get; set; }
    }
}
