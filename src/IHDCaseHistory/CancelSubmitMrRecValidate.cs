/*
 * Declares a subclass of BaseValidate that adds no members of its own.
 */
namespace DataDeal.IHDCaseHistory
{
    public class CancelSubmitMrRecValidate:BaseValidate
    {

    }
}
