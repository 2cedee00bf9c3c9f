/*
 * Declares an exam items validator deriving from BaseValidate, with an empty constructor.
 */
namespace DataDeal.IHDDataView
{
    public class ExamMasterItemsValidate : BaseValidate
    {
        public ExamMasterItemsValidate()
        {
        }
    }
}
