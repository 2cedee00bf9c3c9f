/*
 * Int enum with no named members; values are produced by casting numbers.
 */
namespace EMRS.DataModel
{
    public enum IHDEnumWorkedIndicator
    {
    }
}
