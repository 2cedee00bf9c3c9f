/*
 * Keeps the current NHibernate session in HttpContext.Current.Items under one key, so it lasts
 * only for the current HTTP request. Ordinary and stateless sessions share that key, so only one
 * can be held at a time, and reading it as the other kind fails the cast.
 */
using System.Collections.Generic;
using NHibernate;
using System.Web;

namespace DataDeal
{
    /// <summary>
    /// Http方式获取Name Hibernate Session session
    /// </summary>
    public class HttpSessionSource : ISessionStorage
    {
        /// <summary>
        /// Gets the current session.
        /// </summary>
        public ISession Get()
        {
            return (ISession)HttpContext.Current.Items[Config.HttpSessionSourceItemName];
        }

        /// <summary>
        /// Returns a new SessionPool on each call and ignores the argument.
        /// </summary>
        public SessionPool Get(string strvoid)
        {
            return new SessionPool();
        }

        public SessionPool GetHttp(string strvoid)
        {
            return new SessionPool();
        }

        public void SetHttp(ISession value)
        {
            //Do nothing ...
        }

        public void Set(ISession value)
        {
            if (value != null)
            {
                // Items.Add throws if the key is already present, so a held session must be
                // cleared with Set(null) before another is stored.
                HttpContext.Current.Items.Add(Config.HttpSessionSourceItemName, value);
            }
            else
            {
                HttpContext.Current.Items.Remove(Config.HttpSessionSourceItemName);
            }

        }

        public IStatelessSession GetStateless()
        {
            return (IStatelessSession)HttpContext.Current.Items[Config.HttpSessionSourceItemName];
        }

        public void SetStateless(IStatelessSession value)
        {
            if (value != null)
            {
                HttpContext.Current.Items.Add(Config.HttpSessionSourceItemName, value);
            }
            else
            {
                HttpContext.Current.Items.Remove(Config.HttpSessionSourceItemName);
            }

        }
    }
}
