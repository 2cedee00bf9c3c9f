/*
 * Enum declaring no named members; values are plain ints cast in.
 */
namespace EMRS.DataModel
{
    public enum IHDEnumPatVisitFollowIndicator
    {
    }
}
