/*
 * Selects cancellation records by submitting department, by submitting doctor, and by a From/To
 * range on the cancel date.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 解除病案提交记录的查询条件
    /// </summary>
    public class IHDCancelSubmitMrRecQry
    {
        public string strSubmitDeptCode { get; set; }

        public string strSubmitDoctorId { get; set; }

        public DateTime? dtCancelSubmitDateFrom { get; set; }

        public DateTime? dtCancelSubmitDateTo { get; set; }
    }
}
