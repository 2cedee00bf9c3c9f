/*
 * Declares no members of its own, so all of its behaviour comes from BaseValidate.
 */
using EMRS.DataModel;
using System.Windows.Forms;

namespace DataDeal.IHDDataView
{
    public class ExamMasterItemReportValidate : BaseValidate
    {
    }
}
