/*
 * Maps a dictionary entry: a nullable serial number, a code, a name and an input code.
 */
namespace ModelMapping
{
    /// <summary>
    /// HEAL_DICT
    /// </summary>
    public class HealDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string HealCode { get; set; }

        public virtual string HealName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
