/*
 * Maps AREA_DICT: each area code paired with its name.
 */
namespace ModelMapping
{
    /// <summary>
    /// AREA_DICT
    /// </summary>
    public class AreaDict
    {
        public virtual string AreaCode { get; set; }

        public virtual string AreaName { get; set; }
    }
}
