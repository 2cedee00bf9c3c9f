using System;

namespace ModelMapping
{
    /// <summary>
    /// PATIENT_OF_DOCTOR: the patients a doctor has in charge, and since when.
    /// </summary>
    public class PatientOfDoctor
    {
        public virtual PatientOfDoctorId Id { get; set; }

        public virtual DateTime? StartDate { get; set; }

        public virtual DateTime? EndDate { get; set; }

        public virtual decimal? Valid { get; set; }
    }
}
