/*
 * Holds a reduced copy of the outpatient order information. It has the same key shape as
 * OutpOrderDesc but lacks the visit ID, receipt, operator and Wflag columns.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_ORDER_DESC_TEMP: 门诊医嘱临时表
    /// </summary>
    public class OutpOrderDescTemp
    {
        public virtual OutpOrderDescTempId Id { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? OutpId { get; set; }

        public virtual decimal? PrescIndicator { get; set; }

        public virtual string OrderedByDept { get; set; }

        public virtual string OrderedByDoctor { get; set; }
    }
}
