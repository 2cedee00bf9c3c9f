/*
 * Diagnosis text plus an optional discharge window; either bound may be null, and nothing enforces
 * From before To.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 研究病历的查询条件: 诊断及出院时间
    /// </summary>
    public class IHDStudyMRQry
    {
        public string strDiagnosisDesc { get; set; }

        public DateTime? dtDischargeDateTimeFrom { get; set; }

        public DateTime? dtDischargeDateTimeTo { get; set; }
    }
}
