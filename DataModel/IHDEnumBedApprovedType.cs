/*
 * Int-backed enum that declares no named members; its values come from cast numbers.
 */
namespace EMRS.DataModel
{
    public enum IHDEnumBedApprovedType
    {
    }
}
