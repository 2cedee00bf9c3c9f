namespace ModelMapping
{
    /// <summary>
    /// OUTP_DOCTOR_ASSISTANT 的主键
    /// </summary>
    public class OutpDoctorAssistantId : CompositeKey
    {
        public string PatientId { get; set; }
    }
}
