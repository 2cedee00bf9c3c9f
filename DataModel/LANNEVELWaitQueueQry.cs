/*
 * Query criteria for wait queues, filtered by doctor, register dept, visit number, a from-to visit
 * date range, clinic labels and states.
 */
using System.Collections.Generic;
using System;

namespace EMRS.DataModel
{
    public class LANNEVELWaitQueueQry
    {
        public string strDoctor { get; set; }

        /// <summary>
        /// Both list criteria start as empty lists, so callers can Add without a null check; the
        /// setter can still replace them with null.
        /// </summary>
        public List<string> strListClinicLabel { get; set; } = new List<string>();

        public DateTime? dtVisitDateTo { get; set; }

        public DateTime? dtVisitDateFrom { get; set; }

        public string strRegisterDept { get; set; }

        public List<LANNEVELEnumWaitQueueState> eListWaitQueueState { get; set; } = new List<LANNEVELEnumWaitQueueState>();

        public int? nVisitNO { get; set; }
    }
}
