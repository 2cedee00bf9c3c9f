/*
 * Describes one department: code, name, alias, input code, clinic attribute, outpatient or
 * inpatient kind, and an internal-or-surgery value.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 科室信息
    /// </summary>
    public class IHDDeptInfo
    {
        public IHDEnumDeptClinicAttr? eClinicAttr { get; set; }

        public IHDEnumDeptOutpOrInp? eOutpOrInp { get; set; }

        public int? nInternalOrSergery { get; set; }

        public string strDeptAlias { get; set; }

        public string strDeptCode { get; set; }

        public string strDeptName { get; set; }

        public string strInputCode { get; set; }
    }
}
