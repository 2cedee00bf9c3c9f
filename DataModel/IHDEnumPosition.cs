/*
 * Declares no named members; any int can be cast to it.
 */
namespace EMRS.DataModel
{
    public enum IHDEnumPosition
    {
    }
}
