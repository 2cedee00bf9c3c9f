/*
 * Cost figures per department and doctor: drug cost, total cost and lDrugScale, each held as a
 * nullable double.
 */
namespace EMRS.DataModel
{
    public class IHDDrugScale
    {
        public double? lDrugCost { get; set; }

        public double? lTotalCost { get; set; }

        public double? lDrugScale { get; set; }

        public string strDeptCode { get; set; }

        public string strDeptName { get; set; }

        public string strDoctor { get; set; }
    }
}
