/*
 * One act class dictionary entry, pairing a class code with its name.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 活动类别字典
    /// </summary>
    public class IHDActClassDict
    {
        public string strActClassCode { get; set; }

        public string strActClassName { get; set; }
    }
}
