/*
 * Holds one doctor's drug totals and overall totals, each as charges and as costs; no ratio is
 * stored.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医生用药比例.
    /// </summary>
    public class IHDDoctorDrugProportion
    {
        public string strDoctorName { get; set; }

        public double? dDrugCharges { get; set; }

        public double? dCharges { get; set; }

        public double? dDrugCosts { get; set; }

        public double? dCosts { get; set; }
    }
}
