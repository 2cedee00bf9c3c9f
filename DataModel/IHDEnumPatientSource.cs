namespace EMRS.DataModel
{
    /// <summary>
    /// 病人来源: the one-letter code of PATIENT_SOURCE, read and written as a character. The
    /// code names no member.
    /// </summary>
    public enum IHDEnumPatientSource
    {
    }
}
