/*
 * Declares no named members; an int cast to it gives its value.
 */
namespace EMRS.DataModel
{
    public enum IHDEnumOperationScale
    {
    }
}
