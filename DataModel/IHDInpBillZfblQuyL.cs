/*
 * Carries one item's class, code, name, spec and units, plus three nullable numbers: dAmount,
 * dCosts and dCharges. Nothing here computes these numbers from each other, so each is set on its
 * own.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医保项目自负比例费用.
    /// </summary>
    public class IHDInpBillZfblQuyL
    {
        public string strItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strItemSpec { get; set; }

        public string strUnits { get; set; }

        public double? dAmount { get; set; }

        /// <summary>
        /// Arithmetic on double? is lifted, so dCosts - dCharges is null whenever either value is
        /// null.
        /// </summary>
        public double? dCosts { get; set; }

        public double? dCharges { get; set; }
    }
}
