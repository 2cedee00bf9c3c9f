using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术安排概况: one scheduled operation of a patient
    /// </summary>
    public class IHDPatOperationInfoSummary
    {
        public DateTime? dtScheduleDateTime { get; set; }

        public int? nScheduleID { get; set; }

        public int? nVisitID { get; set; }

        public string strOperatingRoom { get; set; }

        public string strOperation { get; set; }

        public string strPatientID { get; set; }
    }
}
