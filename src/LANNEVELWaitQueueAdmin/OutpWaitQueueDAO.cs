/*
 * Updates a stored wait-queue row and runs count queries through the NHibernate session kept by
 * the base class. Update builds the row key from a queue info object, loads the matching row,
 * overwrites three fields and flushes. Count runs a caller-supplied HQL query that yields a single
 * value.
 */
using System;
using ModelMapping;
using System.Windows.Forms;
using EMRS.DataModel;
using NHibernate;

namespace DataDeal.LANNEVELWaitQueueAdmin
{
    public class OutpWaitQueueDAO : BaseDAO
    {
        public OutpWaitQueueDAO(ISession session)
            : base(session)
        {

        }

        public int Update(LANNEVELWaitQueueInfo clsWaitQueueInfo)
        {
            // Update returns 1 whenever it completes; failures surface as exceptions.
            int nResult = 1;
            OutpWaitQueue outpWaitQueue = new OutpWaitQueue();
            outpWaitQueue.Id = new OutpWaitQueueId();
            outpWaitQueue.WorkedIndicator = (Int32?)clsWaitQueueInfo.eWorkedIndicator;

            // A null state becomes an empty string; otherwise the enum value is cast to one
            // character.
            outpWaitQueue.State = clsWaitQueueInfo.eState.HasValue ? ((char)clsWaitQueueInfo.eState).ToString() : string.Empty;
            outpWaitQueue.Doctor = clsWaitQueueInfo.strDoctor;
            // A missing date or sequence becomes DateTime.MinValue or 0, so the lookup uses those
            // default key values.
            outpWaitQueue.Id.RegisterDate = clsWaitQueueInfo.dtRegisterDate.GetValueOrDefault();
            outpWaitQueue.Id.QueueSequence = clsWaitQueueInfo.nQueueSequence.GetValueOrDefault();
            outpWaitQueue.Id.RegisterDept = clsWaitQueueInfo.strRegisterDept;
            outpWaitQueue.Id.QueueName = clsWaitQueueInfo.strQueueName;
            // Only the worked indicator, state and doctor of the stored row change; the row is
            // found by the four-part key built above.
            OutpWaitQueue storedWaitQueue = session.Get<OutpWaitQueue>(outpWaitQueue.Id);
            storedWaitQueue.WorkedIndicator = outpWaitQueue.WorkedIndicator;
            storedWaitQueue.State = outpWaitQueue.State;
            storedWaitQueue.Doctor = outpWaitQueue.Doctor;
            // Writes the tracked changes to the database now rather than at a later flush.
            session.Flush();
            return nResult;
        }

        public int Count(string strHql, ref int nRecNum)
        {
            int nResult = 0;
            object count = session.CreateQuery(strHql).UniqueResult();
            // Converts the query's single scalar result to an int for the caller.
            nRecNum =  DataTransactionMethod.TakeUniqueResultTransfer<int>(count);
            nResult = 1;
            return nResult;
        }
    }
}
