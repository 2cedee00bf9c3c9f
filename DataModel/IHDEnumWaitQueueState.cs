/*
 * Declares no named members; an int cast to it holds the value.
 */
namespace EMRS.DataModel
{
    public enum IHDEnumWaitQueueState
    {
    }
}
