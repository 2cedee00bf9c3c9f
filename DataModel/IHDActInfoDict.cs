/*
 * One act dictionary entry: the act code and name, the class and subclass codes it falls under,
 * and a data source ID.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 活动字典
    /// </summary>
    public class IHDActInfoDict
    {
        public string strActCode { get; set; }

        public string strActName { get; set; }

        public string strActClassCode { get; set; }

        public string strActSubClassCode { get; set; }

        public string strActDataSourceID { get; set; }
    }
}
