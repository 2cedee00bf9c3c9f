/*
 * Declares a validator that adds no members to BaseValidate.
 */
namespace DataDeal.IHDPatInfo
{
    public class PatientImageValidate : BaseValidate
    {
    }
}
