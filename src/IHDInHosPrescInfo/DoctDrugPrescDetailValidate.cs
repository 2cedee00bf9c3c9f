/*
 * Validator for drug prescription details that adds nothing to BaseValidate.
 */
namespace DataDeal.IHDInHosPrescInfo
{
    public class DoctDrugPrescDetailValidate : BaseValidate
    {

        public DoctDrugPrescDetailValidate() { }
    }
}
