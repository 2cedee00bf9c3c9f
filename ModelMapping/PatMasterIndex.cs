namespace ModelMapping
{
    /// <summary>
    /// PAT_MASTER_INDEX: 病人主索引
    /// </summary>
    public class PatMasterIndex
    {
        public virtual string PatientId { get; set; }

        public virtual string Name { get; set; }

        public virtual string Sex { get; set; }

        public virtual string Identity { get; set; }
    }
}
