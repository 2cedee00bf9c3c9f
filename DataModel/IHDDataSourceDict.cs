/*
 * Describes one data source: its ID, type, address, access user and password, and detail target,
 * all held as strings.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 活动数据源字典
    /// </summary>
    public class IHDDataSourceDict
    {
        public string strDataSourceID { get; set; }

        public string strDataSourceType { get; set; }

        public string strDataSourceAddress { get; set; }

        public string strAccessUser { get; set; }

        public string strAccessPwd { get; set; }

        public string strDetailTarget { get; set; }
    }
}
