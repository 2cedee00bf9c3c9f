namespace EMRS.DataModel
{
    public class IHDDeptInfo
    {
        public string strDeptCode { get; set; }

        public string strDeptName { get; set; }

        public string strDeptAlias { get; set; }

        public IHDEnumDeptClinicAttr? eClinicAttr { get; set; }

        public IHDEnumDeptOutpOrInp? eOutpOrInp { get; set; }

        public int? nInternalOrSergery { get; set; }

        public string strInputCode { get; set; }
    }
}
