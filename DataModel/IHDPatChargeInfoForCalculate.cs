/*
 * A flat record of one charge line used for recalculation. It holds the item class, name, spec and
 * units, the department and performing department, and the amount and charges, including a second
 * set of charge values under the FC prefix.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 二次计价费用明细.
    /// </summary>
    public class IHDPatChargeInfoForCalculate
    {
        public string strChargeItemClass { get; set; }

        public string strItemName { get; set; }

        public string strItemSpec { get; set; }

        public string strUnits { get; set; }

        public string strClassOnReckoning { get; set; }

        public string strDeptName { get; set; }

        public string strDeptName_Perform { get; set; }

        public string strFCType { get; set; }

        /// <summary>
        /// The amount and charges are nullable doubles, so a missing figure is null rather than
        /// zero.
        /// </summary>
        public double? dAmount { get; set; }

        public double? dCharges { get; set; }

        public double? dFCCharges { get; set; }

        public double? dFCCharges_Perform { get; set; }
    }
}
