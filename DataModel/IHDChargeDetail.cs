/*
 * One line of a patient's charges: the item class both as an enum and as text, item name, spec and
 * units, and amount, charges and costs as doubles.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 病人费用明细.
    /// </summary>
    public class IHDChargeDetail
    {
        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strChargeItemClass { get; set; }

        public string strItemName { get; set; }

        public string strItemSpec { get; set; }

        public string strUnits { get; set; }

        public double? dAmount { get; set; }

        public double? dCharges { get; set; }

        public double? dCosts { get; set; }
    }
}
