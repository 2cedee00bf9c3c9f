/*
 * Maps one outpatient order head, identified by SerialNo, with its patient, visit, OrderedBy,
 * Doctor and order date.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OUTP_ORDERS: 门诊医嘱主记录
    /// </summary>
    public class OutpOrders
    {
        /// <summary>
        /// Has the same name and string type as the first key part of OutpPrescId and
        /// OutpTreatRecId.
        /// </summary>
        public virtual string SerialNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual DateTime? VisitDate { get; set; }

        public virtual decimal? VisitNo { get; set; }

        public virtual string OrderedBy { get; set; }

        public virtual string Doctor { get; set; }

        public virtual DateTime? OrderDate { get; set; }
    }
}
