/*
 * Header of an order set: its id, title and department code.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱组合
    /// </summary>
    public class IHDGroupOrder
    {
        public string strGroupOrderID { get; set; }
        public string strTitle { get; set; }
        public string strDeptCode { get; set; }
    }
}
