/*
 * Declares no named members, so any int cast to it is a valid value.
 */
namespace EMRS.DataModel
{
    public enum IHDEnumBusinessDetailType
    {
    }
}
