/*
 * A request row: patient id, visit id, requesting doctor's id, request time, and a nullable
 * IHDEnumMROnLineStatus.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 在线病历申请
    /// </summary>
    public class IHDMROnLine
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strRequestDoctorID { get; set; }

        public DateTime? dtRequestDateTime { get; set; }

        public IHDEnumMROnLineStatus? eStatus { get; set; }
    }
}
