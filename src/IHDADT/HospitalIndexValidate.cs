/*
 * Declares an empty validator that only inherits the base validation helpers.
 */
namespace DataDeal.IHDADT
{
    using EMRS.DataModel;

    public class HospitalIndexValidate : BaseValidate
    {
    }
}
