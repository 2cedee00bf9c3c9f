/*
 * Pairs an EMR type ID and name with a nullable integer time limit and a description; the class
 * does not fix the limit's unit.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 病历时限(首页提醒事项)
    /// </summary>
    public class IHDTimeLine
    {
        public string strEMRTypeID { get; set; }

        public string strEMRTypeName { get; set; }

        public int? nEMRRecTimeLine { get; set; }

        public string strDescription { get; set; }
    }
}
