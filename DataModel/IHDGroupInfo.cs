/*
 * A group's code and name together with the code and name of its ward.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 分组.
    /// </summary>
    public class IHDGroupInfo
    {
        public string strGroupCode { get; set; }

        public string strGroupName { get; set; }

        public string strWardCode { get; set; }

        public string strWardName { get; set; }
    }
}
