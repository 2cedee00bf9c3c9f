namespace ModelMapping
{
    /// <summary>
    /// PAT_MASTER_INDEX: the patients.
    /// </summary>
    public class PatMasterIndex
    {
        public virtual string PatientId { get; set; }

        public virtual string Name { get; set; }
    }
}
