/*
 * Composite key of VitalSignsRec: patient, visit, recording date, time point and sign name
 * together pick one reading, so two readings of one sign in a visit need different times.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// The key of VITAL_SIGNS_REC.
    /// </summary>
    public class VitalSignsRecId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual DateTime RecordingDate { get; set; }

        public virtual DateTime TimePoint { get; set; }

        public virtual string VitalSigns { get; set; }
    }
}
