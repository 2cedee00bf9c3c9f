namespace ModelMapping
{
    /// <summary>
    /// MEDICAL_WORD_REC: 病案首页记录; the code names none of its columns but its key (the record number)
    /// </summary>
    public class MedicalWordRec
    {
        public virtual decimal? RecNo { get; set; }
    }
}
