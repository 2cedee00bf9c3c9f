/*
 * Settings for one media target: host name, port, media type and name, user fields, and a char?
 * chCurrentMedia value.
 */
namespace EMRS.DataModel
{
    public class IHDMediaInfo
    {
        public char? chCurrentMedia { get; set; }

        public string strHostName { get; set; }

        public string strMediaName { get; set; }

        public string strMediaType { get; set; }

        /// <summary>
        /// The port is held as a string, so any numeric use of it needs parsing first.
        /// </summary>
        public string strPort { get; set; }

        public string strUserName { get; set; }

        public string strUserPWD { get; set; }
    }
}
