/*
 * Session row: nullable creation date, long session ID and a verification string.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDUserSession
    {
        public DateTime? dtCreateDate { get; set; }

        public long? lSessionId { get; set; }

        public string strVerifyData { get; set; }
    }
}
