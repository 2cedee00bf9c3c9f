/*
 * Validator for department cost lists that adds nothing to BaseValidate.
 */
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.LANNEVELCaseHistory
{
    public class LANNEVELDeptCostsListValidater : BaseValidate
    { 
        public LANNEVELDeptCostsListValidater()
        {
        }
    }
}
