/*
 * Declares a validator that adds nothing to what it inherits from BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDCaseHistory
{
    public class IHDSubmitRecordListValidater : BaseValidate
    {

        public IHDSubmitRecordListValidater()
        {
            
        }
    }
}
