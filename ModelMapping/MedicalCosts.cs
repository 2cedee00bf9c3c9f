namespace ModelMapping
{
    /// <summary>
    /// MEDICAL_COSTS: 医疗费用, one row a patient.
    /// </summary>
    public class MedicalCosts
    {
        public virtual string PatientId { get; set; }
    }
}
