/*
 * Composite key of Transfer, built on CompositeKey: patient ID, visit number and admission time
 * together pick one row.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// The key of TRANSFER.
    /// </summary>
    public class TransferId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual DateTime AdmissionDateTime { get; set; }
    }
}
