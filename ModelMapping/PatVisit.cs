namespace ModelMapping
{
    /// <summary>
    /// PAT_VISIT: 病人住院主记录.
    /// </summary>
    public class PatVisit
    {
        public virtual PatVisitId Id { get; set; }
    }
}
