namespace EMRS.DataModel
{
    public class IHDGroupDeptInfo
    {
        public string strDeptCode { get; set; }

        public string strDeptName { get; set; }
    }
}
