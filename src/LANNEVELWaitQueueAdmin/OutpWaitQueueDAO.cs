using System;
using NHibernate.Expression;
using ModelMapping;
using ModelMapping.ExtendClass;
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
            int nResult = 1;
            OutpWaitQueue outpWaitQueue = new OutpWaitQueue();
            outpWaitQueue.Id = new OutpWaitQueueId();
            outpWaitQueue.WorkedIndicator = (Int32?)clsWaitQueueInfo.eWorkedIndicator;

            // A missing status is stored as an empty string, not null, so the row's state column
            // is overwritten with an empty value rather than left unchanged.
            outpWaitQueue.State = clsWaitQueueInfo.eState.HasValue ? ((char)clsWaitQueueInfo.eState).ToString() : string.Empty;
            outpWaitQueue.Doctor = clsWaitQueueInfo.strDoctor;
            // A missing date or sequence becomes the type default, so the key matches no intended
            // row.
            outpWaitQueue.Id.RegisterDate = clsWaitQueueInfo.dtRegisterDate.GetValueOrDefault();
            outpWaitQueue.Id.QueueSequence = clsWaitQueueInfo.nQueueSequence.GetValueOrDefault();
            outpWaitQueue.Id.RegisterDept = clsWaitQueueInfo.strRegisterDept;
            outpWaitQueue.Id.QueueName = clsWaitQueueInfo.strQueueName;
            // Every mapped column is written, so fields not set here are saved with their default
            // values; the row is found by the four-part key built above.
            session.Update(outpWaitQueue);
            session.Flush();
            return nResult;
        }

        public int Count(string strHql, ref int nRecNum)
        {
            int nResult = 0;
            object count = session.CreateSQLQuery(strHql).UniqueResult();
            // Always reports 1; the count itself is returned through nRecNum.
            nRecNum =  DataTransactionMethod.TakeUniqueResultTransfer<int>(count);
            nResult = 1;
            return nResult;
        }
    }
}
