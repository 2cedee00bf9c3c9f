/*
 * Holds one drug price row: code, spec, units, retail price, amount per package and charge type.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 药价表中的药品信息.
    /// </summary>
    public class IHDDoctorDrugInfo
    {
        public string strDrugCode { get; set; }

        public string strDrugSpec { get; set; }

        public string strUnits { get; set; }

        public double? dRetailPrice { get; set; }

        public int? nAmountPerPackage { get; set; }

        public string strChargeType { get; set; }
    }
}
