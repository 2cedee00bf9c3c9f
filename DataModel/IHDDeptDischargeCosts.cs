/*
 * Holds a discharge department name with its reduced costs and charges totals.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医师出院费用.
    /// </summary>
    public class IHDDeptDischargeCosts
    {
        public string strDeptDischargeFromName { get; set; }

        public double? dReducedCosts { get; set; }

        public double? dCharges { get; set; }
    }
}
