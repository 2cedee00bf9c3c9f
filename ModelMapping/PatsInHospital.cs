using System;

namespace ModelMapping
{
    /// <summary>
    /// PATS_IN_HOSPITAL: 在院病人
    /// </summary>
    public class PatsInHospital
    {
        public virtual string PatientId { get; set; }

        public virtual string WardCode { get; set; }

        public virtual decimal? BedNo { get; set; }

        public virtual DateTime? AdmissionDateTime { get; set; }

        public virtual string Diagnosis { get; set; }
    }
}
