/*
 * Holds one wait-queue entry: its state and worked indicator as nullable enums, the doctor,
 * register date and dept, queue name and queue sequence number.
 */
using System;

namespace EMRS.DataModel
{
    public class LANNEVELWaitQueueInfo
    {
        public LANNEVELEnumWaitQueueState? eState { get; set; }

        public IHDEnumWorkedIndicator? eWorkedIndicator { get; set; }

        public string strDoctor { get; set; }

        public DateTime? dtRegisterDate { get; set; }

        public int? nQueueSequence { get; set; }

        public string strRegisterDept { get; set; }

        public string strQueueName { get; set; }
    }
}
