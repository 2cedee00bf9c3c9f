/*
 * Group order ID, title and DB user strings, all null until assigned.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 个性医嘱组合
    /// </summary>
    public class IHDUserOrder
    {
        public string strGroupOrderID { get; set; }
        public string strTitle { get; set; }
        public string strDBUser { get; set; }
    }
}
