/*
 * Holds a drug's units, dosage units, dose per unit and charge item spec.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 药品剂量单位.
    /// </summary>
    public class IHDDosageInfo
    {
        public string strUnits { get; set; }

        public string strDosageUnits { get; set; }

        public double? dDosePerUnits { get; set; }

        public string strChargeItemSpec { get; set; }
    }
}
