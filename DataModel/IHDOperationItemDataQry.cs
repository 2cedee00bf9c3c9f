/*
 * Query filter holding a single reference serial number to match.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 手术项目自带器械网络字典查询条件
    /// </summary>
    public class IHDOperationItemDataQry
    {
        public string strRefSerialNo { get; set; }
    }
}
