/*
 * Holds one year's reduced costs and charges for a discharge department; the year is kept as a
 * string.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医师各年度出院费用.
    /// </summary>
    public class IHDDeptYearCosts
    {
        public string strYear { get; set; }

        public string strDeptDischargeFromName { get; set; }

        public double? dReducedCosts { get; set; }

        public double? dCharges { get; set; }
    }
}
