/*
 * Declares OutpOrdersValidate, which adds only a parameterless constructor to BaseValidate.
 */
using EMRS.DataModel;
using System.Windows.Forms;

namespace DataDeal.IHDDiagTreatAdmin
{
    public class OutpOrdersValidate : BaseValidate
    {
        public OutpOrdersValidate()
        { }
    }
}
