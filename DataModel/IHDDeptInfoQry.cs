/*
 * Filters departments by code, clinic attribute, outpatient or inpatient kind and
 * internal-or-surgery value; null leaves a filter unset.
 */
namespace EMRS.DataModel
{
    public class IHDDeptInfoQry
    {
        public string strDeptCode { get; set; }

        public IHDEnumDeptClinicAttr? eDeptClinicAttr { get; set; }

        public IHDEnumDeptOutpOrInp? eDeptOutpOrInp { get; set; }

        public int? nInteralOrSergery { get; set; }
    }
}
