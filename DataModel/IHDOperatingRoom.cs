/*
 * One room: its number, a three-state bAvailable flag, and a department code and name.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 手术室.
    /// </summary>
    public class IHDOperatingRoom
    {
        public string strRoomNo { get; set; }

        public bool? bAvailable { get; set; }

        public string strDeptCode { get; set; }

        public string strDeptName { get; set; }
    }
}
