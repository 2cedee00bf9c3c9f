/*
 * Checks the system policy rules against the SYSTEM_POLICY table: each test seeds rows with
 * Db.Exec, then reads or writes them through rule objects on a new session. SystemPolicyRules and
 * SystemPolicyRule sit over two different SystemPolicyDAO types yet share the table. Getters
 * return 1 when a value is found and 0 otherwise.
 */
using System;
using System.IO;
using System.Linq;
using DataDeal.IHDSystemInfo;
using DataDeal.IHDSystemPolicy;
using EMRS.DataModel;
using NHibernate;
using Xunit;

namespace DataDeal.Tests
{
    public class SystemTests
    {
        private static SystemPolicyRules Rules(ISession session)
        {
            // Fully qualified because both imported namespaces declare a SystemPolicyDAO; this one
            // goes with SystemPolicyRules.
            SystemPolicyRules rules = new SystemPolicyRules(new DataDeal.IHDSystemInfo.SystemPolicyDAO(session));
            rules.SetValidate(new SystemPolicyValidate());
            return rules;
        }

        private static SystemPolicyRule PolicyRule(ISession session)
        {
            SystemPolicyRule rule = new SystemPolicyRule(new DataDeal.IHDSystemPolicy.SystemPolicyDAO(session));
            rule.SetValidate(new SystemPolicyValidater());
            return rule;
        }

        [Fact]
        public void GetDBSysDate_gives_the_database_clock()
        {
            using (ISession session = Db.Open())
            {
                // The database's own clock is the reference. The rule's date must fall within five
                // seconds of it, which allows for the time between the two queries.
                DateTime dbNow = (DateTime)session.CreateSQLQuery("select now() from dual").UniqueResult();
                DateTime dt = DateTime.MinValue;
                Assert.Equal(1, Rules(session).GetDBSysDate(ref dt));
                Assert.InRange(dt, dbNow.AddSeconds(-5), dbNow.AddSeconds(5));
            }
        }

        [Fact]
        public void GetMaxSearchRecords_reads_policy_8_and_leaves_the_value_when_missing_or_null()
        {
            Db.Exec("delete from SYSTEM_POLICY", "insert into SYSTEM_POLICY values (8, '500')");
            using (ISession session = Db.Open())
            {
                int n = 0;
                Assert.Equal(1, Rules(session).GetMaxSearchRecords(ref n));
                Assert.Equal(500, n);
            }
            // With the row present but its value null, the call returns 0 and n keeps its 7.
            Db.Exec("update SYSTEM_POLICY set POLICY_VALUE = null");
            using (ISession session = Db.Open())
            {
                int n = 7;
                Assert.Equal(0, Rules(session).GetMaxSearchRecords(ref n));
                Assert.Equal(7, n);
            }
            // With no row at all the result is the same: 0, and n left as it was.
            Db.Exec("delete from SYSTEM_POLICY");
            using (ISession session = Db.Open())
            {
                int n = 7;
                Assert.Equal(0, Rules(session).GetMaxSearchRecords(ref n));
                Assert.Equal(7, n);
            }
        }

        [Fact]
        public void SystemPolicyRule_reads_and_writes_each_kind_of_policy()
        {
            // Each row matches a getter below by its value: 2 doctor department switch, 5 save
            // marks, 6 computer validation, 8 search limit, 11 user validation mode, 15 update
            // level.
            Db.Exec("delete from SYSTEM_POLICY",
                "insert into SYSTEM_POLICY values (2, 'true')",
                "insert into SYSTEM_POLICY values (5, 'Save1|Save2')",
                "insert into SYSTEM_POLICY values (6, 'CA')",
                "insert into SYSTEM_POLICY values (8, '300')",
                "insert into SYSTEM_POLICY values (11, 'false')",
                "insert into SYSTEM_POLICY values (15, '2')");
            using (ISession session = Db.Open())
            {
                SystemPolicyRule rule = PolicyRule(session);
                bool b = false;
                Assert.Equal(1, rule.GetDoctorDeptSwitch(ref b));
                Assert.True(b);
                // None of the inserted rows holds the nurse ward switch, so the getter returns 0,
                // and so does its setter below.
                Assert.Equal(0, rule.GetNurseWardSwitch(ref b));
                IHDEnumSaveMarkModeList lstSave = new IHDEnumSaveMarkModeList();
                Assert.Equal(1, rule.GetSaveMarkSwitch(ref lstSave));
                Assert.Equal("Save1|Save2", string.Join("|", lstSave));
                IHDEnumComputerValidList lstValid = new IHDEnumComputerValidList();
                Assert.Equal(1, rule.GetComputerValidateMode(ref lstValid));
                Assert.Equal("CA", string.Join("|", lstValid));
                int n = 0;
                Assert.Equal(1, rule.GetMaxSearchRecords(ref n));
                Assert.Equal(300, n);
                // Starting at Filter makes the change visible: the stored 'false' reads back as
                // NoFilter.
                IHDEnumUserValidMode eMode = IHDEnumUserValidMode.Filter;
                Assert.Equal(1, rule.GetUserValidMode(ref eMode));
                Assert.Equal(IHDEnumUserValidMode.NoFilter, eMode);
                IHDEnumSystemUpdateLevel eLevel = 0;
                Assert.Equal(1, rule.GetSystemUpdateLevel(ref eLevel));
                Assert.Equal(2, (int)eLevel);

                Assert.Equal(0, rule.SetNurseWardSwitch(true));
                Assert.Equal(1, rule.SetDoctorDeptSwitch(false));
                Assert.Equal(1, rule.SetMaxSearchRecords(50));
                Assert.Equal(1, rule.SetUserValidMode(IHDEnumUserValidMode.Filter));
                Assert.Throws<CIHDDBInvalidParamExp>(() => rule.SetSaveMarkSwitch(""));
            }
            // A new session checks that the three sets returning 1 were stored. The search limit
            // is read through SystemPolicyRules, showing that both rule classes see the same row.
            using (ISession session = Db.Open())
            {
                SystemPolicyRule rule = PolicyRule(session);
                bool b = true;
                Assert.Equal(1, rule.GetDoctorDeptSwitch(ref b));
                Assert.False(b);
                int n = 0;
                Assert.Equal(1, Rules(session).GetMaxSearchRecords(ref n));
                Assert.Equal(50, n);
                IHDEnumUserValidMode eMode = IHDEnumUserValidMode.NoFilter;
                rule.GetUserValidMode(ref eMode);
                Assert.Equal(IHDEnumUserValidMode.Filter, eMode);
            }
        }
        [Fact]
        public void A_rule_error_is_logged_in_the_event_log_and_thrown_as_CIHDDBException()
        {
            // MONO_EVENTLOG_TYPE is expected in the form local: followed by a directory. Stripping
            // the prefix gives that directory, and log files for EMRSDataDeal are looked for under
            // it.
            string dir = Path.Combine(System.Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE").Substring("local:".Length), "EMRSDataDeal");
            string[] before = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.log") : new string[0];
            ISession session = Db.Open();
            // Closing the session before the rules use it is what makes GetMaxSearchRecords fail.
            session.Close();
            int n = 0;
            CIHDDBException ex = Assert.Throws<CIHDDBException>(() => Rules(session).GetMaxSearchRecords(ref n));
            // Only log files that were not there before the call count, and one of them must
            // contain the inner exception's message.
            Assert.Contains(Directory.GetFiles(dir, "*.log").Except(before), file => File.ReadAllText(file).Contains(ex.InnerException.Message));
        }
    }
}
