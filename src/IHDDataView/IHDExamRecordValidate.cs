/*
 * Validation type for exam records; adds nothing to BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDDataView
{
   public class IHDExamRecordValidate:BaseValidate
    {     

    }
}
