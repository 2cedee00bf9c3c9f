/*
 * Calls database routines through named queries that the NHibernate mappings define, using the
 * caller's session. Parameter names set here must match those in each named query. ExecuteUpdate
 * runs each statement at once.
 */
using EMRS.DataModel;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDDBUserAgent
{
    public class HDDBUserAgentProceduresDAO : BaseDAO, IHDDBUserAgentProceduresDAO
    {
        public HDDBUserAgentProceduresDAO(ISession session)
            : base(session)
        { }
        public int ProcessActIndexTempOrder()
        {
            IQuery x = session.GetNamedQuery("cess_act_index_temp_order");
            // The affected-row count from ExecuteUpdate is handed back to the caller.
            return x.ExecuteUpdate();
        }

        #region IHDDBUserAgentProceduresDAO 成员

        public void UpdateClientId(string clientId)
        {
            IQuery x = session.GetNamedQuery("set_client_id_proc");
            x.SetString("clientId", clientId);
            x.ExecuteUpdate();
        }

        #endregion

        #region IHDDBUserAgentProceduresDAO 成员

        public void SetMyAppContext(string filter, string secretLevel)
        {
            // Both values are bound as strings under appFilter and computerSecretLevel before the
            // single execution.
            IQuery x = session.GetNamedQuery("set_ihd_app_ctx");
            x.SetString("appFilter", filter);
            x.SetString("computerSecretLevel", secretLevel);
            x.ExecuteUpdate();
        }

        #endregion
    }

}
