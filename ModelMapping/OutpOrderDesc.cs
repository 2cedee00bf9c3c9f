/*
 * Carries the extra order information of one outpatient visit, keyed by visit date and visit
 * number through Id. Patient, visit and outpatient numbers, the ordering department and doctor,
 * and receipt, operator and flag values are ordinary nullable columns.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_ORDER_DESC: 门诊处方附加信息（门诊医嘱）
    /// </summary>
    public class OutpOrderDesc
    {
        public virtual OutpOrderDescId Id { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual decimal? OutpId { get; set; }

        public virtual decimal? PrescIndicator { get; set; }

        public virtual string OrderedByDept { get; set; }

        public virtual string OrderedByDoctor { get; set; }

        public virtual string RcptNo { get; set; }

        public virtual string OperatorNo { get; set; }

        public virtual string Wflag { get; set; }
    }
}
