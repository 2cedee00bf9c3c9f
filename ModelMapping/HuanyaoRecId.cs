/*
 * Key of the record: a patient ID string, a non-nullable decimal visit and a non-nullable
 * DateTime.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// The key of HUANYAO_REC.
    /// </summary>
    public class HuanyaoRecId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual DateTime HuanyaoDate { get; set; }
    }
}
