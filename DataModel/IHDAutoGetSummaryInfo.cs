/*
 * A single flag-value pair: a string flag with a nullable integer value.
 */
namespace EMRS.DataModel
{
    public class IHDAutoGetSummaryInfo
    {
        public string strInfoFlag { get; set; }

        public int? nInfoValue { get; set; }
    }
}
