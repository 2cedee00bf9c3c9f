/*
 * Tests that each session source hands back the NHibernate session it was given:
 * ThreadSessionSource inside a live WCF call and HttpSessionSource inside a bare HttpContext. The
 * WCF service runs in this process, so PoolProbe.Run reports what it saw through static fields
 * that the test checks after the call returns.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Web;
using NHibernate;
using Xunit;

namespace DataDeal.Tests
{
    /// <summary>
    /// SessionMode.Required makes the channel sessionful, so OperationContext.Current.SessionId is
    /// set inside Run.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IPoolProbe
    {
        [OperationContract]
        string Run();
    }

    /// <summary>
    /// A WCF service whose call pools a session the way the host does, so that
    /// OperationContext.Current is that of a real call.
    /// </summary>
    public class PoolProbe : IPoolProbe
    {
        /// <summary>
        /// These are results from the service side, read by the test after Run returns. They are
        /// static because the host, not the test, creates the PoolProbe instance.
        /// </summary>
        public static SessionPool Pooled;
        public static bool ReconnectedByGet;
        public static bool SecondLeftFree;

        public string Run()
        {
            ThreadSessionSource source = new ThreadSessionSource();
            ISession session = Db.Open();
            source.Set(session);
            Pooled = source.Get(OperationContext.Current.SessionId);

            // A fresh source is given two sessions in turn and then asked with Get. The test
            // expects the session Get returns to be connected while second stays disconnected.
            ThreadSessionSource other = new ThreadSessionSource();
            ISession second = Db.Open();
            other.Set(Db.Open());
            other.Set(second);
            ISession reconnected = other.Get();
            ReconnectedByGet = reconnected.IsConnected;
            SecondLeftFree = !second.IsConnected;
            reconnected.Close();
            second.Close();
            session.Close();
            return OperationContext.Current.SessionId;
        }
    }

    public class SessionSourceTests
    {
        [Fact]
        public void ThreadSessionSource_pools_the_session_of_a_WCF_call()
        {
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            // Port 0 lets the OS pick a free port, and the listener is stopped at once so the
            // service host can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string address = "net.tcp://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/probe";
            free.Stop();
            ServiceHost host = new ServiceHost(typeof(PoolProbe));
            host.AddServiceEndpoint(typeof(IPoolProbe), binding, address);
            host.Open();
            try
            {
                IPoolProbe probe = new ChannelFactory<IPoolProbe>(binding, new EndpointAddress(address)).CreateChannel();
                string sessionId = probe.Run();
                ((IClientChannel)probe).Close();

                // The pooled entry must record the call's session id and the configured item name,
                // and hold its session disconnected.
                Assert.Equal(sessionId, PoolProbe.Pooled.strSessionId);
                Assert.Equal(Config.SessionSourceItemName, PoolProbe.Pooled.strSessionSourceItemName);
                Assert.True(PoolProbe.Pooled.bSessionState);
                Assert.False(PoolProbe.Pooled.Session.IsConnected);
                Assert.True(PoolProbe.ReconnectedByGet);
                Assert.True(PoolProbe.SecondLeftFree);
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void HttpSessionSource_keeps_the_session_of_the_request()
        {
            // Under Mono the first HttpContext puts System.Web's configuration system in place of the
            // application's, after which AppSettings read nothing (for the tests that run later too):
            // the session opens first, and the application's configuration system is put back.
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            // Saved before any HttpContext exists so the finally block can put it back.
            object appConfigSystem = configSystem.GetValue(null);
            using (ISession session = Db.Open())
            {
                HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
                try
                {
                    HttpSessionSource source = new HttpSessionSource();
                    source.Set(session);
                    Assert.Same(session, source.Get());
                    // Setting null clears the stored session, so Get then gives null.
                    source.Set(null);
                    Assert.Null(source.Get());
                }
                finally
                {
                    HttpContext.Current = null;
                    configSystem.SetValue(null, appConfigSystem);
                }
            }
        }
    }
}
