/*
 * Pairs a fee class name with its payments amount.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医师出院费用明细.
    /// </summary>
    public class IHDDeptDischargeCostsDetail
    {
        public string strFeeClassName { get; set; }

        public double? dPayments { get; set; }
    }
}
