/*
 * Filter with patient ID, visit ID, recording date, one sign name and one time point; any of them
 * may be null.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 生命体征记录查询条件(一个病人的一次就诊)
    /// </summary>
    public class IHDVitalSignsQry
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public DateTime? dtRecodingDate { get; set; }

        public string strVitalSigns { get; set; }

        public DateTime? dtTimePoint { get; set; }
    }
}
