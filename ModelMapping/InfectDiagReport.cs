/*
 * Carries one report card row of INFECT_DIAG_REPORT, loaded and saved by NHibernate through the
 * convention in Mappings. The row is found through the composite InfectDiagReportId held in Id, so
 * patient and report date pick it out together. Every other property is a nullable column value,
 * and the virtual members let NHibernate proxy the class.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// INFECT_DIAG_REPORT: 传染病上报卡，键为病人ID和上报日期
    /// </summary>
    public class InfectDiagReport
    {
        /// <summary>
        /// ReportDate inside this key is a non-nullable DateTime, so an unset one is
        /// DateTime.MinValue rather than null.
        /// </summary>
        public virtual InfectDiagReportId Id { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual decimal? OutpId { get; set; }

        public virtual string ReportNo { get; set; }

        public virtual string ReportType { get; set; }

        public virtual string Name { get; set; }

        public virtual string Sex { get; set; }

        public virtual DateTime? DateOfBirth { get; set; }

        public virtual string Age { get; set; }

        public virtual string IdNo { get; set; }

        public virtual string ParentsName { get; set; }

        public virtual string Career { get; set; }

        public virtual string WorkingDepart { get; set; }

        public virtual string PhoneNumber { get; set; }

        public virtual string AddressType { get; set; }

        public virtual string Address { get; set; }

        public virtual string InpNo { get; set; }

        public virtual string MedrecCatalog { get; set; }

        public virtual string PresenceDept { get; set; }

        public virtual DateTime? AdmissionDate { get; set; }

        public virtual DateTime? StartInfectDate { get; set; }

        public virtual DateTime? DiagDate { get; set; }

        public virtual DateTime? DeceaseDate { get; set; }

        public virtual string InfectType { get; set; }

        public virtual string InfectCode { get; set; }

        public virtual string InfectName { get; set; }

        /// <summary>
        /// These map to JLINFECT_NAME, BLINFECT_NAME and OTHERINFECT_NAME, since the rule adds an
        /// underscore only where a lowercase letter meets an uppercase one.
        /// </summary>
        public virtual string JlinfectName { get; set; }

        public virtual string BlinfectName { get; set; }

        public virtual string OtherinfectName { get; set; }

        public virtual string Doctor { get; set; }

        public virtual string Station { get; set; }

        public virtual string PatnerStation { get; set; }

        public virtual string Remark { get; set; }
    }
}
