/*
 * A department code and name with its groups, whose list starts empty rather than null.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 用户所属科室及分组.
    /// </summary>
    public class IHDGroupDeptInfo
    {
        public string strDeptCode { get; set; }

        public string strDeptName { get; set; }

        public IHDGroupInfoList clsListGroupInfo { get; set; } = new IHDGroupInfoList();
    }
}
