/*
 * Header row of visit date, visit number and a nullable integer charge flag.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊医生处方主记录
    /// </summary>
    public class IHDTBDOutpDoctorPrescMaster
    {
        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNo { get; set; }

        public int? nChargeFlag { get; set; }
    }
}
