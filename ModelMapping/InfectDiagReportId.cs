using System;

namespace ModelMapping
{
    /// <summary>
    /// The key of INFECT_DIAG_REPORT.
    /// </summary>
    public class InfectDiagReportId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual DateTime ReportDate { get; set; }
    }
}
