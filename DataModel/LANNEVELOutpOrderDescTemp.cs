/*
 * Holds a temporary outpatient order header for one visit, with patient and outpatient ids, a
 * prescription indicator as an int?, and the ordering dept and doctor.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊医嘱临时记录
    /// </summary>
    public class LANNEVELOutpOrderDescTemp
    {
        public DateTime? VisitDate { get; set; }

        public int? VisitNO { get; set; }

        public string PatientID { get; set; }

        public int? OutpID { get; set; }

        public int? PrescIndicator { get; set; }

        public string OrderedByDept { get; set; }

        public string OrderedByDoctor { get; set; }
    }
}
