/*
 * Submission row: patient ID and visit ID, name, sex, discharge time, and the submitting doctor's
 * ID and name.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病案提交记录
    /// </summary>
    public class IHDSubmitRecord
    {
        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public DateTime? dtDischargeDateTime { get; set; }

        public string strSubmitDoctorID { get; set; }

        public string strSubmitDoctorName { get; set; }
    }
}
