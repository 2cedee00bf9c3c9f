using NHibernate;

namespace DataDeal
{
    /// <summary>
    /// Where the host keeps the session of the current call: per WCF call or per HTTP request.
    /// </summary>
    public interface ISessionStorage
    {
        ISession Get();

        SessionPool Get(string strvoid);

        SessionPool GetHttp(string strvoid);

        void Set(ISession value);

        void SetHttp(ISession value);
    }
}
