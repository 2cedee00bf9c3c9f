/*
 * Declares a validator that adds no members to those inherited from BaseValidate.
 */
namespace DataDeal.IHDConfigAdmin
{
    public class IHDOperatingRoomValidate : BaseValidate
    {

    }
}
