/*
 * Two optional criteria; note that q.bAvailable == true is false when the flag is null.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 手术室查询条件.
    /// </summary>
    public class IHDOperatingRoomQry
    {
        public bool? bAvailable { get; set; }

        public string strDeptCode { get; set; }
    }
}
