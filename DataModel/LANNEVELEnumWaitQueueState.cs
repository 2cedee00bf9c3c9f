/*
 * Declares the wait-queue state enum used by LANNEVELWaitQueueInfo and LANNEVELWaitQueueQry; it
 * defines no named members.
 */
namespace EMRS.DataModel
{
    public enum LANNEVELEnumWaitQueueState
    {
    }
}
