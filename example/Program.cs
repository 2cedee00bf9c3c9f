/*
 * Console entry point that wires up the data layer from end to end. It builds an NHibernate
 * configuration, adds the mappings, opens one session and passes it to two policy DAOs from
 * different namespaces. Each DAO feeds a rules object that gets its validator before any query
 * runs. Each line prints the call's return value and the value that the call wrote back through
 * its ref argument.
 */
using System;
using NHibernate;
using NHibernate.Cfg;
using EMRS.DataModel;
using DataDeal.IHDSystemInfo;
using DataDeal.IHDSystemPolicy;

namespace Example
{
    /// <summary>
    /// Does the host's part: reads App.config, builds the session factory with the mappings,
    /// opens a session, builds rules on their DAOs with their Validate classes and prints what
    /// they return.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Configuration cfg = new Configuration().Configure();
            // Mappings have to be added before BuildSessionFactory; a factory that is already
            // built does not see later changes to the configuration.
            cfg.AddMapping(ModelMapping.Mappings.Build());
            // The nested using blocks dispose the session before the factory that created it.
            using (ISessionFactory factory = cfg.BuildSessionFactory())
            using (ISession session = factory.OpenSession())
            {
                // Both imported namespaces declare a SystemPolicyDAO, so each one is named in full
                // to pick the right class for each rules type.
                SystemPolicyRules info = new SystemPolicyRules(new DataDeal.IHDSystemInfo.SystemPolicyDAO(session));
                info.SetValidate(new SystemPolicyValidate());
                // The seed value exists only because a ref argument must be definitely assigned;
                // the call's write-back is what gets printed.
                DateTime dtNow = DateTime.MinValue;
                // Arguments are evaluated left to right, so GetDBSysDate runs and fills dtNow
                // before dtNow is read for the second placeholder.
                Console.WriteLine("GetDBSysDate: {0} -> {1}", info.GetDBSysDate(ref dtNow), dtNow);
                int nMaxRecords = 0;
                Console.WriteLine("GetMaxSearchRecords: {0} -> {1}", info.GetMaxSearchRecords(ref nMaxRecords), nMaxRecords);

                SystemPolicyRule policy = new SystemPolicyRule(new DataDeal.IHDSystemPolicy.SystemPolicyDAO(session));
                policy.SetValidate(new SystemPolicyValidater());
                bool bEnabled = false;
                Console.WriteLine("GetDoctorDeptSwitch: {0} -> {1}", policy.GetDoctorDeptSwitch(ref bEnabled), bEnabled);
                IHDEnumSaveMarkModeList lstSaveMark = new IHDEnumSaveMarkModeList();
                Console.WriteLine("GetSaveMarkSwitch: {0} -> {1}", policy.GetSaveMarkSwitch(ref lstSaveMark), string.Join("|", lstSaveMark));
                // The set runs before the following GetThreadSleepTime, so that read comes after
                // this write.
                Console.WriteLine("SetThreadSleepTime(30): {0}", policy.SetThreadSleepTime(30));
                int nSleep = 0;
                Console.WriteLine("GetThreadSleepTime: {0} -> {1}", policy.GetThreadSleepTime(ref nSleep), nSleep);
            }
        }
    }
}
