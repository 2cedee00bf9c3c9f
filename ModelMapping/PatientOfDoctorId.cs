namespace ModelMapping
{
    /// <summary>
    /// key of PATIENT_OF_DOCTOR.
    /// </summary>
    public class PatientOfDoctorId : CompositeKey
    {
        public string Doctor { get; set; }

        public string PatientId { get; set; }
    }
}
