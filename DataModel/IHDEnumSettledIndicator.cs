/*
 * Int-based enum with no named members; default(T) is the value 0.
 */
namespace EMRS.DataModel
{
    public enum IHDEnumSettledIndicator
    {
    }
}
