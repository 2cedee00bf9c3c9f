namespace ModelMapping
{
    /// <summary>
    /// key of BLOOD_MATCH
    /// </summary>
    public class BloodMatchId : CompositeKey
    {
        public string MatchSheetNum { get; set; }

        public string BloodId { get; set; }
    }
}
