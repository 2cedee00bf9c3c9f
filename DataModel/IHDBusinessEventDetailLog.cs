/*
 * One detail line of a business event log: client ID, time, patient ID and name, and a detail type
 * enum with its text.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDBusinessEventDetailLog
    {
        public string strClientID { get; set; }

        public DateTime? dtAtDate { get; set; }

        public string strPtientId { get; set; }

        public IHDEnumBusinessDetailType? eBusinessDetailType { get; set; }

        public string strBusinessDetailText { get; set; }

        public string strPatientName { get; set; }
    }
}
