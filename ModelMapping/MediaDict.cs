/*
 * A row of MEDIA_DICT, keyed in Mappings by MediaName. Port is text, and the other columns give
 * the media's host, type and user account.
 */
namespace ModelMapping
{
    /// <summary>
    /// MEDIA_DICT
    /// </summary>
    public class MediaDict
    {
        public virtual string MediaName { get; set; }

        public virtual string CurrentMedia { get; set; }

        public virtual string HostName { get; set; }

        public virtual string MediaType { get; set; }

        public virtual string Port { get; set; }

        public virtual string UserName { get; set; }

        public virtual string UserPwd { get; set; }
    }
}
