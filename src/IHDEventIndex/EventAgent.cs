using System;
using System.Threading;

namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// Publishes an error to the log off the caller's thread, so the caller goes on to throw at once.
    /// </summary>
    public static class EventAgent
    {
        public static void AsynPublish(Exception ex)
        {
            ThreadPool.QueueUserWorkItem(state => CIHDDBBase.AddLog(ex));
        }
    }
}
