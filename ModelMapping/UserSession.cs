using System;

namespace ModelMapping
{
    /// <summary>
    /// USER_SESSION: the open sessions and their verify data.
    /// </summary>
    public class UserSession
    {
        public virtual decimal SessionNo { get; set; }

        public virtual DateTime? CreateDate { get; set; }

        public virtual string VerifyData { get; set; }
    }
}
