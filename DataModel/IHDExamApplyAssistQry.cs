/*
 * Filter by exam class and subclass for IHDExamApplyAssist lookups.
 */
namespace EMRS.DataModel
{
    public class IHDExamApplyAssistQry
    {
        public string strExamClass { get; set; }

        public string strExamSubClass { get; set; }
    }
}
