using System.Collections.Generic;
using NHibernate;

namespace DataDeal
{
    /// <summary>
    /// A pooled session and the call it belongs to; bSessionState is true while a call uses it.
    /// </summary>
    public class SessionPool
    {
        public ISession Session;

        public string strSessionId;

        public string strSessionSourceItemName;

        public bool bSessionState;
    }

    public class SessionPoolList : List<SessionPool>
    {
    }
}
