using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// Class IHDNurseMealListValidate.
    /// </summary>
    public class IHDNurseMealListValidate : BaseValidate
    {
    }

}
