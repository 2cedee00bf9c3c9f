namespace ModelMapping
{
    /// <summary>
    /// key of BLOOD_TRANSFUSION
    /// </summary>
    public class BloodTransfusionId : CompositeKey
    {
        public string PatientId { get; set; }

        public decimal? VisitId { get; set; }
    }
}
