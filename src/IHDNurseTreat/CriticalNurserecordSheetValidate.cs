/*
 * Validator for critical nurse records; all its checks come from BaseValidate.
 */
namespace DataDeal.IHDNurseTreat
{
    using EMRS.DataModel;

    public class CriticalNurserecordSheetValidate : BaseValidate
    {
    }
}
