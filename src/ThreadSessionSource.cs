/*
 * Keeps a list of NHibernate sessions, each tagged with text taken from the WCF context it was
 * registered under and a busy flag. Set and SetHttp register a session and disconnect it if it is
 * connected. The Get methods claim the first entry whose flag is false by setting it to true, and
 * Get() also reconnects that entry's session. The last registered or claimed entry, and the last
 * claimed session, are kept in thread-static fields, so each thread sees its own last result while
 * the list belongs to the instance.
 */
using System;
using NHibernate;
using System.ServiceModel;
using EMRS.DataModel;

namespace DataDeal
{
    /// <summary>
    /// NHibernate会话源
    /// </summary>
    public class ThreadSessionSource : ISessionStorage
    {
        /// <summary>
        /// Each thread has its own copy of this field, holding the entry that thread last
        /// registered or claimed.
        /// </summary>
        [ThreadStatic]
        private static SessionPool m_SessionPool = null;

        [ThreadStatic]
        private static NHibernate.ISession m_Session = null;

        //会话池处理类
        private SessionPoolList list = new SessionPoolList();

        /// <summary>
        /// 获取一个会话
        /// </summary>
        /// <returns>返回一个会话</returns>
        public SessionPool Get(string strvoid)
        {
            // Claims only a free entry whose id equals strvoid. If none matches, it returns
            // whatever this thread last stored in m_SessionPool, which may be null or an entry
            // from an earlier call.
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].bSessionState == false
                        && strvoid == list[i].strSessionId
                        )
                    {
                        list[i].bSessionState = true;
                        m_SessionPool = list[i];
                        return m_SessionPool;
                    }
                }
            }
            return m_SessionPool;
        }

        /// <summary>
        /// 获取一个会话
        /// </summary>
        /// <returns>返回一个会话</returns>
        public SessionPool GetHttp(string strvoid)
        {
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Any free entry satisfies this test whatever its id, so the first free
                    // session in list order is claimed.
                    if (list[i].bSessionState == false
                        || (list[i].bSessionState == false
                            && strvoid == list[i].strSessionId)
                        )
                    {
                        list[i].bSessionState = true;
                        m_SessionPool = list[i];
                        return m_SessionPool;
                    }
                }
            }
            return m_SessionPool;
        }

        public NHibernate.ISession Get()
        {
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Reconnect reattaches a database connection to a session left disconnected by
                    // Set or SetHttp.
                    if (list[i].bSessionState == false)
                    {
                        list[i].Session.Reconnect();
                        list[i].bSessionState = true;
                        m_Session = list[i].Session;
                        break;
                    }
                }
            }
            // If no entry is free, the loop ends without a match and this thread's previous
            // m_Session is returned.
            return m_Session;
        }

        public void Set(NHibernate.ISession value)
        {
            m_SessionPool = new SessionPool();
            m_SessionPool.Session = value;
            // OperationContext.Current is null outside a WCF service call, so this line throws
            // there.
            m_SessionPool.strSessionId = OperationContext.Current.SessionId.ToString();
            m_SessionPool.strSessionSourceItemName = Config.SessionSourceItemName;
            // Only a connected session is disconnected and marked free here. An already
            // disconnected session keeps SessionPool's default flag.
            if (value.IsConnected)
            {
                value.Disconnect();
                m_SessionPool.bSessionState = false;
            }
            list.Add(m_SessionPool);
        }

        public void SetHttp(NHibernate.ISession value)
        {
            m_SessionPool = new SessionPool();
            m_SessionPool.Session = value;
            // The key is the text of the instance context's Extensions collection rather than a
            // session id.
            m_SessionPool.strSessionId = OperationContext.Current.InstanceContext.Extensions.ToString();
            m_SessionPool.strSessionSourceItemName = Config.SessionSourceItemName;
            if (value.IsConnected)
            {
                value.Disconnect();
                m_SessionPool.bSessionState = false;
            }
            list.Add(m_SessionPool);
        }
    }
}
