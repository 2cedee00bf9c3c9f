/*
 * Pairs an exam number with its nullable one-letter result status.
 */
namespace EMRS.DataModel
{
    public class IHDExamResultStatusInfo
    {
        public IHDEnumResultStatus? eResultStatus { get; set; }

        public string strExamNo { get; set; }
    }
}
