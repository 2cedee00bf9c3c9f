/*
 * Maps one MR_VALUE_DICT row of serial number, value code, value name and input code, and nothing
 * is computed here.
 */
namespace ModelMapping
{
    /// <summary>
    /// MR_VALUE_DICT
    /// </summary>
    public class MrValueDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string MrValueCode { get; set; }

        public virtual string MrValueName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
