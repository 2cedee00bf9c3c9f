/*
 * Holds one discharged patient's record request: patient and visit, name, sex, admission and
 * discharge times, and the request time.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 出院病人病历
    /// </summary>
    public class IHDDischargedMR
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public DateTime? dtAdmissionDateTime { get; set; }

        public DateTime? dtDischargeDateTime { get; set; }

        public DateTime? dtRequestDateTime { get; set; }
    }
}
