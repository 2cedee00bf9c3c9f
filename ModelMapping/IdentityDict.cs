/*
 * Maps one identity dictionary entry: code, name, input code, a nullable serial number and two
 * nullable decimal indicators.
 */
namespace ModelMapping
{
    /// <summary>
    /// IDENTITY_DICT
    /// </summary>
    public class IdentityDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string IdentityCode { get; set; }

        public virtual string IdentityName { get; set; }

        public virtual string InputCode { get; set; }

        public virtual decimal? MilitaryIndicator { get; set; }

        public virtual decimal? PriorityIndicator { get; set; }
    }
}
