namespace ModelMapping
{
    /// <summary>
    /// PATS_IN_TRANSFERRING: 转科中的病人
    /// </summary>
    public class PatsInTransferring
    {
        public virtual string PatientId { get; set; }
    }
}
