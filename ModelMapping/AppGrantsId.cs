/*
 * Keys APP_GRANTS by user, application and capability; these properties are not virtual, so a
 * derived class cannot override them.
 */
namespace ModelMapping
{
    /// <summary>
    /// key of APP_GRANTS.
    /// </summary>
    public class AppGrantsId : CompositeKey
    {
        public string UserId { get; set; }

        public string Application { get; set; }

        public decimal? Capability { get; set; }
    }
}
