/*
 * Enum with no named members, stored as an int that defaults to 0.
 */
namespace EMRS.DataModel
{
    public enum IHDEnumMilitaryIndicator
    {
    }
}
