/*
 * Filter of discharge time range, patient ID, inpatient number and visit ID, each nullable.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病案提交的查询条件
    /// </summary>
    public class IHDSubmitRecordQry
    {
        public DateTime? dtDischargeDateTimeFrom { get; set; }

        /// <summary>
        /// Spelled with a lower-case "to"; any name-based mapping must match this exact casing.
        /// </summary>
        public DateTime? dtDischargeDateTimeto { get; set; }

        public string strPatientId { get; set; }

        public string strInPNo { get; set; }

        public int? nVisitId { get; set; }
    }
}
