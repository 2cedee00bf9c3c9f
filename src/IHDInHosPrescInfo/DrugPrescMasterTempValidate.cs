/*
 * Declares no members, so it exposes only what BaseValidate provides.
 */
namespace DataDeal.IHDInHosPrescInfo
{
    public class DrugPrescMasterTempValidate : BaseValidate
    {
    }
}
