/*
 * Enum over int with no named members; its default value is 0.
 */
namespace EMRS.DataModel
{
    public enum IHDEnumBedType
    {
    }
}
