/*
 * Int-based enum without named members; values are held as cast integers.
 */
namespace EMRS.DataModel
{
    public enum IHDEnumDischargeDisposition
    {
    }
}
