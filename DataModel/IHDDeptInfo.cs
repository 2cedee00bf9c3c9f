namespace EMRS.DataModel
{
    public class IHDDeptInfo
    {
        public string strDeptCode { get; set; }

        public string strDeptName { get; set; }
    }
}
