/*
 * Report description item tied to an exam class and subclass. It holds a description item, a name,
 * the text, strDescrtptionCode and an input code, all as strings.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 检查项目(报告模式).
    /// </summary>
    public class IHDExamItem
    {
        public string strExamClass { get; set; }

        public string strExamSubClass { get; set; }

        public string strDescItem { get; set; }

        public string strDescName { get; set; }

        public string strDescription { get; set; }

        public string strDescrtptionCode { get; set; }

        public string strInputCode { get; set; }
    }
}
