/*
 * Validator for update history records that adds nothing to BaseValidate.
 */
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.LANNEVELConfigAdmin
{
    public class UpdateHistoryValidate: BaseValidate
    { 
        public UpdateHistoryValidate()
        {
        }
    }
}
