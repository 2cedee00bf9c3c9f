/*
 * Tests the user, session, audit and staff data rules against a real database, checking each
 * rule's return codes and then the rows left behind. Most tests wipe and reseed their tables with
 * Db.Exec, open a session with Db.Open, wrap a DAO on that session in a rule, attach its validator
 * with SetValidate and call it. Count and the Scalar helper then read the tables back. Tests share
 * these tables, so each one resets every table it reads rather than relying on another test's
 * leftovers. InsertUserAndRoles seeds one user with grants, roles and rights, which both UserAdmin
 * tests read through the UserAdmin helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using DataDeal.IHDDBUserAgent;
using DataDeal.IHDDBUserAgent.BillRules.SearchList;
using DataDeal.IHDDoctorAdmin;
using DataDeal.IHDEventIndex;
using DataDeal.IHDUserAdmin;
using EMRS.DataModel;
using NHibernate;
using Xunit;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    /// <summary>
    /// Users, sessions, audit and staff: IHDDBUserAgent, IHDUserAdmin, LANNEVELUserAdmin and
    /// IHDDoctorAdmin.
    /// </summary>
    public class UsersTests
    {
        /// <summary>
        /// Runs raw SQL on the session and returns its single value. NHibernate's UniqueResult
        /// gives null for no row and throws for more than one, so callers pass queries that fold
        /// everything into one row.
        /// </summary>
        private static object Scalar(ISession session, string sql)
        {
            return session.CreateSQLQuery(sql).UniqueResult();
        }

        [Fact]
        public void BusinessEventDetailLogRule_adds_details_and_deletes_those_of_a_client()
        {
            // Clears the table so the counts below see only the three rows added here.
            Db.Exec("delete from BUSINESS_EVENT_DETAIL_LOG");
            using (ISession session = Db.Open())
            {
                BusinessEventDetailLogRule rule = new BusinessEventDetailLogRule(new BusinessEventDetailLogDAO(session));
                rule.SetValidate(new BusinessEventDetailLogValidater());
                // C1 is added twice so the later delete must remove more than one row for a
                // client, while the C2 row must survive it.
                foreach (string client in new[] { "C1", "C1", "C2" })
                    Assert.Equal(0, rule.AddBusinessDetailLog(new IHDBusinessEventDetailLog
                        { strClientID = client, strPtientId = "P1", eBusinessDetailType = (IHDEnumBusinessDetailType)3 }));
                // A log with no client, patient or type is rejected with CIHDDBException instead
                // of returning a nonzero code.
                Assert.Throws<CIHDDBException>(() => rule.AddBusinessDetailLog(new IHDBusinessEventDetailLog()));
                // The count also checks that the type cast from 3 lands in BUSINESS_OPERATE_ID and
                // that the rule fills AT_DATE itself, since the test never sets a date.
                Assert.Equal(3, Count("BUSINESS_EVENT_DETAIL_LOG", "PATIENT_ID = 'P1' and BUSINESS_OPERATE_ID = 3 and AT_DATE is not null"));
                // The delete returns 0 even though it removes both C1 rows, so its return value is
                // not a row count.
                Assert.Equal(0, rule.DeleteBusinessDetailLog("C1"));
            }
            // Read after the session is disposed: the C2 row must remain and both C1 rows must be
            // gone.
            Assert.Equal(1, Count("BUSINESS_EVENT_DETAIL_LOG", "CLIENT_ID = 'C2'"));
            Assert.Equal(1, Count("BUSINESS_EVENT_DETAIL_LOG"));
        }

        [Fact]
        public void BusinessEventMasterLogRule_adds_updates_the_result_and_deletes()
        {
            Db.Exec("delete from BUSINESS_EVENT_MASTER_LOG");
            using (ISession session = Db.Open())
            {
                BusinessEventMasterLogRule rule = new BusinessEventMasterLogRule(new BusinessEventMasterLogDAO(session));
                rule.SetValidate(new BusinessEventMasterLogValidater());
                // Client, computer, user and type are all set. The row check after the session
                // shows each field reaching its own column.
                Assert.Equal(0, rule.AddBusinessMasterLog(new IHDBusinessEventMasterLog
                    { strClientID = "C1", strComputerID = "PC1", strUserID = "U1", nBusinessMasterType = 2 }));
                // A log with only a client id fails validation with CIHDDBInvalidParamExp.
                Assert.Throws<CIHDDBInvalidParamExp>(() => rule.AddBusinessMasterLog(new IHDBusinessEventMasterLog { strClientID = "C2" }));
                // UpdateResultByClientId returns the number of rows changed: 1 for the stored
                // client and 0 for a client with no log.
                Assert.Equal(1, rule.UpdateResultByClientId("C1", 9));
                Assert.Equal(0, rule.UpdateResultByClientId("C9", 9));
            }
            Assert.Equal(1, Count("BUSINESS_EVENT_MASTER_LOG", "CLIENT_ID = 'C1' and USER_ID = 'U1' and COMPUTER_ID = 'PC1' and BUSINESS_OPERATE_ID = 2 and BUSINESS_RESULT = 9"));
            using (ISession session = Db.Open())
            {
                // A fresh session is used for the delete; no validator is set, and the delete
                // still succeeds.
                BusinessEventMasterLogRule rule = new BusinessEventMasterLogRule(new BusinessEventMasterLogDAO(session));
                // As with the detail log, the delete returns 0 while the table ends up empty.
                Assert.Equal(0, rule.DeleteBusinessMasterLog("C1"));
            }
            Assert.Equal(0, Count("BUSINESS_EVENT_MASTER_LOG"));
        }

        [Fact]
        public void SearchLog_groups_the_details_under_their_master_with_names_and_texts()
        {
            // Seeds two masters on two computers with three details for one patient. PC2 is given
            // no WARD_CODE so its ward name must come back null. Masters use operate id 1 and
            // details use 2, so master and detail texts come from different dictionary rows.
            Db.Exec("delete from BUSINESS_EVENT_DETAIL_LOG", "delete from BUSINESS_EVENT_MASTER_LOG", "delete from BUSINESS_OPERATE_DICT",
                "delete from PAT_MASTER_INDEX", "delete from DEPT_DICT", "delete from USERS", "delete from COMPUTER",
                "insert into BUSINESS_OPERATE_DICT values (1, '登录')", "insert into BUSINESS_OPERATE_DICT values (2, '查看病历')",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME) values ('P1', '张三')",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D1', '内科')", "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('W1', '一病区')",
                "insert into USERS (USER_ID, USER_NAME, USER_DEPT, DB_USER) values ('U1', '李四', 'D1', 'DBU1')",
                "insert into COMPUTER (COMPUTER_ID, COMPUTER_NAME, DEPT_CODE, WARD_CODE) values ('PC1', 'PC-1', 'D1', 'W1')",
                "insert into COMPUTER (COMPUTER_ID, COMPUTER_NAME, DEPT_CODE) values ('PC2', 'PC-2', 'D1')",
                "insert into BUSINESS_EVENT_MASTER_LOG values ('C1', sysdate, 'U1', 'PC1', 1, 0)",
                "insert into BUSINESS_EVENT_MASTER_LOG values ('C2', sysdate, 'U1', 'PC2', 1, 0)",
                "insert into BUSINESS_EVENT_DETAIL_LOG values (1, 'C1', sysdate, 'P1', 2)",
                "insert into BUSINESS_EVENT_DETAIL_LOG values (2, 'C1', sysdate, 'P1', 2)",
                "insert into BUSINESS_EVENT_DETAIL_LOG values (3, 'C2', sysdate, 'P1', 2)");
            using (ISession session = Db.Open())
            {
                IHDBusinessLogInfoExListRule rule = new IHDBusinessLogInfoExListRule(new IHDBusinessLogInfoExListDAO(session));
                IHDBusinessLogInfoExList list = new IHDBusinessLogInfoExList();
                // An empty query matches everything. The return is 2, the number of masters, not
                // the 3 detail rows, since details are nested under their master.
                Assert.Equal(2, rule.SearchLog(new IHDBusinessLogQry(), ref list));
                IHDBusinessLogInfoEx c1 = list.Single(x => x.strClientID == "C1");
                // The user's department and the computer's department are both D1, so the same
                // department name appears twice: once from USERS.USER_DEPT and once from
                // COMPUTER.DEPT_CODE.
                Assert.Equal(new[] { "李四", "内科", "PC-1", "内科", "一病区", "登录" },
                    new[] { c1.strUserName, c1.strUserDeptName, c1.strComputerName, c1.strDeptName, c1.strWardName, c1.strDNABusinessOperateText });
                Assert.Equal(2, c1.clsListBusinessEventDetailLog.Count);
                // Each detail carries the patient name from PAT_MASTER_INDEX and the operate text
                // for id 2 from BUSINESS_OPERATE_DICT.
                Assert.All(c1.clsListBusinessEventDetailLog, d => Assert.Equal("张三 查看病历", d.strPatientName + " " + d.strBusinessDetailText));
                IHDBusinessLogInfoEx c2 = list.Single(x => x.strClientID == "C2");
                Assert.Single(c2.clsListBusinessEventDetailLog);
                // PC2 has no ward code, so the ward name lookup yields null rather than an empty
                // string.
                Assert.Null(c2.strWardName);
            }
        }

        [Fact]
        public void ComputerRule_keeps_the_passport_of_an_IP_and_finds_the_computer()
        {
            // Column order as read back below: id, name, hard disk id, IP, MAC, dept, ward, secret
            // level 2, validity 1, position 3, and passport 41.
            Db.Exec("delete from COMPUTER",
                "insert into COMPUTER values ('PC1', 'PC-1', 'HD1', '10.0.0.1', 'MAC1', 'D1', 'W1', 2, 1, 3, '41')");
            using (ISession session = Db.Open())
            {
                ComputerRule rule = new ComputerRule(new DataDeal.IHDDBUserAgent.ComputerDAO(session));
                rule.SetValidate(new ComputerValidater());
                string strPassport = null;
                // Both passport reads return 1 when the IP is found and 0 otherwise. The second
                // argument is true here and false for the unknown IP.
                Assert.Equal(1, rule.ReadPassport("10.0.0.1", true, ref strPassport));
                Assert.Equal("41", strPassport);
                // The test expects the verify code for passport 41 to be 42, read from the same
                // IP.
                Assert.Equal(1, rule.ReadVerifyCode("10.0.0.1", ref strPassport));
                Assert.Equal("42", strPassport);
                Assert.Equal(1, rule.SetPassport("10.0.0.1", "77"));
                // SaveVerifyCode and ReadPassport both return 0 for an IP with no COMPUTER row.
                Assert.Equal(0, rule.SaveVerifyCode("10.0.0.9", "77"));
                Assert.Equal(0, rule.ReadPassport("10.0.0.9", false, ref strPassport));
                // GetComputer finds the row from a column-value map, here keyed on macaddress.
                Assert.Equal("PC-1", rule.GetComputer(new Dictionary<string, object> { { "macaddress", "MAC1" } }).ComputerName);

                IHDComputerInfo info = new IHDComputerInfo();
                // Both the hard disk id and the IP must match. The call below, with the same disk
                // and another IP, returns 0.
                Assert.Equal(1, rule.GetComputerID(new IHDComputerInfoQry { strHDID = "HD1", strIPAddress = "10.0.0.1" }, ref info));
                // Validity 1 in the row comes back as bValid true, and the enum casts map secret
                // level 2 and position 3 straight to their stored numbers.
                Assert.Equal(new object[] { "PC1", "D1", "W1", true, 2, 3 },
                    new object[] { info.strComputerID, info.strDeptCode, info.strWardCode, info.bValid, (int)info.eSecretLevel, (int)info.ePosition });
                Assert.Equal(0, rule.GetComputerID(new IHDComputerInfoQry { strHDID = "HD1", strIPAddress = "10.0.0.2" }, ref info));
                IHDComputerInfo current = new IHDComputerInfo();
                // The IHDUserAdmin ComputerDAO takes a full HQL query over the Computer entity
                // instead of a key, and fills the info passed by ref.
                new DataDeal.IHDUserAdmin.ComputerDAO(session).GetCurrentComputerInfo("from Computer m where m.MacAddress = 'MAC1'", ref current);
                Assert.Equal("PC1 HD1 True 3", string.Join(" ", current.strComputerID, current.strHDID, current.bValid, (int)current.ePosition));
            }
            // SetPassport wrote 77 into VERIFYDATA for the matching IP. SaveVerifyCode for the
            // unknown IP added nothing.
            Assert.Equal(1, Count("COMPUTER", "VERIFYDATA = '77'"));
        }

        [Fact]
        public void GetDBAuditLog_gives_nothing()
        {
            IHDDBAuditLogList list = new IHDDBAuditLogList();
            // Built with no DAO or session; for any client it returns 0 and leaves the list empty.
            Assert.Equal(0, new DbaCommonAuditTrailRule().GetDBAuditLog("C1", ref list));
            Assert.Empty(list);
        }

        [Fact]
        public void ProcessActIndexTempOrder_moves_the_waiting_entries_into_the_event_index()
        {
            // Both the staging table and the event index start empty, so row order and counts come
            // only from this test.
            Db.Exec("delete from ACT_INDEX_TEMP", "delete from ACT_INDEX");
            using (ISession session = Db.Open())
            {
                ActIndexTempRules temp = new ActIndexTempRules(new ActIndexTempDAO(session));
                temp.SetValidate(new ActIndexTempValidate());
                // InsertActIndexTemp1 returns how many entries were staged, here 2.
                Assert.Equal(2, temp.InsertActIndexTemp1(new IHDActIndexTempList
                {
                    new IHDActIndexTemp { strActClientId = "C1", strActClassCode = "1", strActCode = "B1", strObjectId = "P1", nVisitID = 2 },
                    new IHDActIndexTemp { strActClientId = "C1", strActClassCode = "1", strActCode = "B2", strObjectId = "P1", nVisitID = 2 }
                }));
                HDDBUserAgentProceduresRule rule = new HDDBUserAgentProceduresRule(new HDDBUserAgentProceduresDAO(session));
                // Processing returns the number of entries moved. The scalar then joins the index
                // rows in ACT_ID order, giving 1|B1|P1|2,1|B2|P1|2 for the two staged entries.
                Assert.Equal(2, rule.ProcessActIndexTempOrder());
                Assert.Equal("1|B1|P1|2,1|B2|P1|2", Scalar(session, "select group_concat(ACT_CLASS_CODE || '|' || ACT_CODE || '|' || OBJECT_ID || '|' || VISIT_ID order by ACT_ID) from ACT_INDEX"));
            }
            // The staging table is emptied once its entries reach ACT_INDEX.
            Assert.Equal(0, Count("ACT_INDEX_TEMP"));
        }

        [Fact]
        public void HDDBUserAgentProceduresRule_runs_the_procedures_on_the_session()
        {
            // The transaction keeps the session on one connection, so the user variables the
            // procedures set are still visible to the query that reads them. It is never
            // committed, so disposing it rolls back.
            using (ISession session = Db.Open())
            using (ITransaction tx = session.BeginTransaction())
            {
                HDDBUserAgentProceduresRule rule = new HDDBUserAgentProceduresRule(new HDDBUserAgentProceduresDAO(session));
                Assert.Equal(0, rule.ChangeClientId("C7"));
                Assert.Equal(0, rule.SetMyAppContext("EMR", (IHDEnumSecretLevel)2));
                // Ordering by variable name gives app_filter, client_id, computer_secret_level,
                // hence EMR|C7|2 from the two calls above.
                Assert.Equal("EMR|C7|2", Scalar(session, "select group_concat(VARIABLE_VALUE order by VARIABLE_NAME separator '|') from "
                    + "information_schema.USER_VARIABLES where VARIABLE_NAME in ('client_id', 'app_filter', 'computer_secret_level')"));
                // An empty application name makes SetMyAppContext throw CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rule.SetMyAppContext("", (IHDEnumSecretLevel)2));
            }
        }

        [Fact]
        public void UpdatePatOfDoctor_changes_the_dates_and_validity_of_a_doctors_patient()
        {
            // The seeded link has null start and end dates and validity 1; the update must replace
            // all three.
            Db.Exec("delete from PATIENT_OF_DOCTOR", "insert into PATIENT_OF_DOCTOR values ('DOC1', 'P1', null, null, 1)");
            using (ISession session = Db.Open())
            {
                PatientOfDoctorRule rule = new PatientOfDoctorRule(new PatientOfDoctorDAO(session));
                rule.SetValidate(new PatientOfDoctorValidate());
                IHDPatientOfUserInfo info = new IHDPatientOfUserInfo
                    { strUserID = "DOC1", strPatientID = "P1", dtStartDate = new DateTime(2026, 1, 2), dtEndDate = new DateTime(2026, 3, 4), nValid = 0 };
                // Returns 1 when the user and patient pair exists. After switching to P2, which
                // has no link, it returns 0.
                Assert.Equal(1, rule.UpdatePatOfDoctor(info));
                info.strPatientID = "P2";
                Assert.Equal(0, rule.UpdatePatOfDoctor(info));
            }
            // Checked after the session closes: validity is now 0, and the dates are stored as
            // whole days.
            Assert.Equal(1, Count("PATIENT_OF_DOCTOR", "VALID = 0 and START_DATE = to_date('2026-01-02', 'yyyy-mm-dd') and END_DATE = to_date('2026-03-04', 'yyyy-mm-dd')"));
        }

        [Fact]
        public void Users_are_found_by_their_database_user_and_password()
        {
            // FormsAuthentication's SHA1 hash, the same form ChangePwd stores below, so the seeded
            // row can be matched from the plain password.
            string pwd = FormsAuthentication.HashPasswordForStoringInConfigFile("secret", "sha1");
            Db.Exec("delete from USERS", "delete from USERS_PASSWORD",
                "insert into USERS (USER_ID, USER_NAME, USER_DEPT, DB_USER) values ('U1', '李四', 'D1', 'DBU1')", "insert into USERS (USER_ID, USER_NAME, USER_DEPT, DB_USER) values ('U2', '王五', 'D1', 'DBU2')",
                "insert into USERS_PASSWORD values ('DBU1', '" + pwd + "')");
            using (ISession session = Db.Open())
            {
                UserAndUsersPasswordRule pwdRule = new UserAndUsersPasswordRule(new UserAndUsersPasswordDAO(session));
                string strUserId = null;
                // The database user is passed as dbu1 while the row holds DBU1, and a match is
                // expected. A wrong password returns 0.
                Assert.Equal(1, pwdRule.GetUserIdByDBUsers("dbu1", "secret", ref strUserId));
                Assert.Equal("U1", strUserId);
                Assert.Equal(0, pwdRule.GetUserIdByDBUsers("dbu1", "wrong", ref strUserId));
                // The DAO's GetUsers takes the database user and the already hashed password
                // rather than the plain one.
                Assert.Equal("李四", new UserAndUsersPasswordDAO(session).GetUsers("DBU1", pwd).UserName);

                UsersRule rule = new UsersRule(new UsersDAO(session));
                rule.SetValidate(new UsersValidater());
                // UsersRule looks a user up by database user alone, with no password. It returns 1
                // and the user id when found, and 0 for an unknown one.
                Assert.Equal(1, rule.GetUserIdByDBUser("DBU2", ref strUserId));
                Assert.Equal("U2", strUserId);
                Assert.Equal(0, rule.GetUserIdByDBUser("DBU9", ref strUserId));
                Assert.Equal("王五", rule.GetUser("DBU2").UserName);
                // An empty database user fails validation with CIHDDBInvalidParamExp.
                Assert.Throws<CIHDDBInvalidParamExp>(() => rule.GetUser(""));
            }
        }

        [Fact]
        public void ChangePwd_stores_the_hash_of_the_new_password()
        {
            // Starts with a plain placeholder value so the final count can only match if the
            // stored value was replaced.
            Db.Exec("delete from USERS_PASSWORD", "insert into USERS_PASSWORD values ('DBU1', 'OLD')");
            using (ISession session = Db.Open())
            {
                UsersPasswordRule rule = new UsersPasswordRule(new UsersPasswordDAO(session));
                rule.SetValidate(new UsersPasswordValidater());
                // Returns 1 for an existing database user and 0 for one with no password row.
                Assert.Equal(1, rule.ChangePwd("DBU1", "new"));
                Assert.Equal(0, rule.ChangePwd("DBU9", "new"));
            }
            // The stored value is the SHA1 hash of new, not the plain text.
            Assert.Equal(1, Count("USERS_PASSWORD", "USER_PWD = '" + FormsAuthentication.HashPasswordForStoringInConfigFile("new", "sha1") + "'"));
        }

        [Fact]
        public void GetNewSessionNo_counts_the_sessions_of_each_user()
        {
            // U2 starts at 41, while U1 has no row, so both the first-use and the increment cases
            // are covered.
            Db.Exec("delete from USER_SERIAL_NUMBER", "insert into USER_SERIAL_NUMBER values ('U2', 41)");
            using (ISession session = Db.Open())
            {
                UserSerialNumberRule rule = new UserSerialNumberRule(new UserSerialNumberDAO(session));
                rule.SetValidate(new UserSerialNumberValidater());
                int n = 0;
                // U1 has no row yet, so its first number is 1 and its second is 2. U2 goes from
                // its stored 41 to 42.
                Assert.Equal(1, rule.GetNewSessionNo("U1", ref n));
                Assert.Equal(1, n);
                rule.GetNewSessionNo("U1", ref n);
                Assert.Equal(2, n);
                rule.GetNewSessionNo("U2", ref n);
                Assert.Equal(42, n);
                // FetchNewSessionId runs any SQL and returns its value as a long. The DAO's
                // GetNewSessionNo returns a decimal, here reading the 42 the rule stored for U2.
                Assert.Equal(7L, new UserSerialNumberDAO(session).FetchNewSessionId("select 7 from dual"));
                Assert.Equal(42m, new UserSerialNumberDAO(session).GetNewSessionNo("select SESSION_NO from USER_SERIAL_NUMBER where USER_ID = 'U2'"));
            }
            // The U1 row created on first use now holds 2 after the two calls.
            Assert.Equal(1, Count("USER_SERIAL_NUMBER", "USER_ID = 'U1' and SESSION_NO = 2"));
        }
    

        [Fact]
        public void UserSessionRule_inserts_reads_and_deletes_a_session_with_those_older_than_5_minutes()
        {
            // Session 2 is an hour old (sysdate minus 1/24 of a day) and session 3 is brand new,
            // bracketing the five-minute cutoff.
            Db.Exec("delete from USER_SESSION",
                "insert into USER_SESSION values (2, sysdate - 1/24, 'old')", "insert into USER_SESSION values (3, sysdate, 'new')");
            using (ISession session = Db.Open())
            {
                UserSessionRule rule = new UserSessionRule(new UserSessionDAO(session));
                rule.SetValidate(new UserSessionValidater());
                // Only the id and verify data are given. The read below shows the creation date
                // filled to about now.
                Assert.Equal(1, rule.InsertUserSession(new IHDUserSession { lSessionId = 1, strVerifyData = "V1" }));
                IHDUserSession us = new IHDUserSession();
                Assert.Equal(1, rule.GetUserSession(1, ref us));
                Assert.Equal("V1", us.strVerifyData);
                Assert.InRange(us.dtCreateDate.Value, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
                // An unknown session id returns 0.
                Assert.Equal(0, rule.GetUserSession(9, ref us));
                // Besides session 1, this delete also removes session 2, whose creation time is
                // past the cutoff. The read below shows only session 3 left.
                Assert.Equal(1, rule.DeleteUserSession(1));
            }
            using (ISession session = Db.Open())
                Assert.Equal("3", string.Join(",", session.CreateSQLQuery("select SESSION_NO from USER_SESSION").List<decimal>()));
        }

        /// <summary>
        /// Builds the IHDUserAdmin list rules on the session with their validator attached; the
        /// namespace is written out because other rule types share the name.
        /// </summary>
        private static DataDeal.IHDUserAdmin.SearchListRules UserAdmin(ISession session)
        {
            DataDeal.IHDUserAdmin.SearchListRules rules = new DataDeal.IHDUserAdmin.SearchListRules(new DataDeal.IHDUserAdmin.SearchListDAO(session));
            rules.SetValidate(new DataDeal.IHDUserAdmin.SearchListValidate());
            return rules;
        }

        /// <summary>
        /// Seeds user U1 in D1 with an EMR grant and three role links. R1 is primary with a
        /// department. R2 has priority 2, no department and an open-ended start of yesterday. R3
        /// ended yesterday and has no ROLE_GRADE row. R1 grants rights 101 and 102. Two added
        /// rights follow: 103 is valid from yesterday to tomorrow, and 102 is given with zero flags
        /// and no dates.
        /// </summary>
        private static void InsertUserAndRoles()
        {
            Db.Exec("delete from USERS", "delete from DEPT_DICT", "delete from APP_GRANTS", "delete from ROLE_USER", "delete from ROLE_GRADE",
                "delete from ROLE_CLASS", "delete from RIGHT_OF_ROLE", "delete from RIGHT_DETAIL", "delete from RIGHT_CLASS", "delete from ADDED_RIGHT_OF_USER",
                "insert into USERS (USER_ID, USER_NAME, USER_DEPT, DB_USER) values ('U1', '李四', 'D1', 'DBU1')", "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D1', '内科')",
                "insert into APP_GRANTS values ('U1', 'EMR', 1)",
                "insert into ROLE_CLASS values ('RC1', '医生', 1)",
                "insert into ROLE_GRADE values ('R1', '主治', 'RC1', 2, 1)", "insert into ROLE_GRADE values ('R2', '住院', 'RC1', 1, 1)",
                "insert into ROLE_USER values ('U1', 'R1', 'RC1', 1, 'D1', 0, null, null)",
                "insert into ROLE_USER values ('U1', 'R2', 'RC1', 2, null, 1, sysdate - 1, null)",
                "insert into ROLE_USER values ('U1', 'R3', 'RC1', 3, 'D1', 1, null, sysdate - 1)",
                "insert into RIGHT_CLASS values ('K1', 1)",
                "insert into RIGHT_DETAIL values (101, 'K1', 1)", "insert into RIGHT_DETAIL values (102, 'K1', 1)", "insert into RIGHT_DETAIL values (103, 'K1', 1)",
                "insert into RIGHT_OF_ROLE values ('R1', 101)", "insert into RIGHT_OF_ROLE values ('R1', 102)",
                "insert into ADDED_RIGHT_OF_USER values ('U1', 103, 1, 1, sysdate - 1, sysdate + 1)",
                "insert into ADDED_RIGHT_OF_USER values ('U1', 102, 0, 0, null, null)");
        }

        [Fact]
        public void UserAdmin_SearchListRules_give_the_user_its_grants_and_roles()
        {
            InsertUserAndRoles();
            using (ISession session = Db.Open())
            {
                DataDeal.IHDUserAdmin.SearchListRules rules = UserAdmin(session);
                IHDEnumAppGranted eGrants = IHDEnumAppGranted.NotGranted;
                // Returns 1 and sets Granted for an application in APP_GRANTS. For an application
                // with no grant it sets NotGranted.
                Assert.Equal(1, rules.IsUserGrantByApp("DBU1", "EMR", ref eGrants));
                Assert.Equal(IHDEnumAppGranted.Granted, eGrants);
                rules.IsUserGrantByApp("DBU1", "LIS", ref eGrants);
                Assert.Equal(IHDEnumAppGranted.NotGranted, eGrants);
                // Assert.Throws matches the exact type, so an empty application name must throw a
                // plain Exception, not a subclass.
                Assert.Throws<Exception>(() => rules.IsUserGrantByApp("DBU1", "", ref eGrants));

                IHDUserInfo user = null;
                // The user info is filled from USERS with the department name joined from
                // DEPT_DICT.
                Assert.Equal(1, rules.GetUserInfo("U1", ref user));
                Assert.Equal("D1 内科 U1 李四", string.Join(" ", user.strDeptCode, user.strDeptName, user.strUserID, user.strUserName));
                user = null;
                // The same info can be found by database user instead of user id.
                rules.GetUserInfoByDBUser("DBU1", ref user);
                Assert.Equal("李四", user.strUserName);

                IHDGrantsList grants = null;
                Assert.Equal(1, rules.GetUserAppGrants("DBU1", ref grants));
                Assert.Equal("EMR", grants[0].strApplication);

                IHDRoleOfUserInfoList roles = null;
                // Returns 2: R3 is left out, since it has ended and has no grade row. R2 has no
                // department, so its department name is empty and the expected string ends in a
                // space.
                Assert.Equal(2, rules.GetRolesOfUser("U1", ref roles));
                Assert.Equal("R1 主治 RC1 医生 2 内科|R2 住院 RC1 医生 1 ", string.Join("|", roles.Select(r =>
                    string.Join(" ", r.strRoleID, r.strRoleName, r.strClassID, r.strClassName, r.nGrade, r.strDeptName))));
                IHDRoleOfUserInfo primary = null;
                // The primary role is R1, the one with priority 1, carrying its department code
                // and name.
                Assert.Equal(1, rules.GetPrimaryRole("U1", ref primary));
                Assert.Equal("R1 1 D1 内科", string.Join(" ", primary.strRoleID, primary.nPriority, primary.strUserDept, primary.strDeptName));
            }
        }

        [Fact]
        public void UserAdmin_SearchListRules_merge_role_and_added_rights_less_the_revoked_ones()
        {
            InsertUserAndRoles();
            using (ISession session = Db.Open())
            {
                DataDeal.IHDUserAdmin.SearchListRules rules = UserAdmin(session);
                IHDRightOfUserInfoList rights = null;
                // Role R1 gives 101 and 102 and the dated added row gives 103. The 102 added row
                // with zero flags removes 102, leaving 101 and 103, a count of 2.
                Assert.Equal(2, rules.GetAllRightOfUser("U1", ref rights));
                Assert.Equal("101,103", string.Join(",", rights.Select(r => (int)r.eRightID).OrderBy(n => n)));
                bool bEnabled = false;
                // GetRightOfUser returns 1 once the right is resolved and reports the outcome in
                // bEnabled, so 102 returns 1 yet comes back disabled.
                Assert.Equal(1, rules.GetRightOfUser("U1", (IHDEnumRightItem)103, ref bEnabled));
                Assert.True(bEnabled);
                Assert.Equal(1, rules.GetRightOfUser("U1", (IHDEnumRightItem)102, ref bEnabled));
                Assert.False(bEnabled);
            }
        }

        [Fact]
        public void LANNEVEL_UsersRules_give_the_dept_of_a_user_and_the_users_of_a_dept()
        {
            Db.Exec("delete from USERS", "insert into USERS (USER_ID, USER_NAME, USER_DEPT, DB_USER) values ('U1', '李四', 'D1', 'DBU1')", "insert into USERS (USER_ID, USER_NAME, USER_DEPT, DB_USER) values ('U2', '王五', 'D1', 'DBU2')");
            using (ISession session = Db.Open())
            {
                // The LANNEVEL rules reuse the IHDDBUserAgent UsersDAO but carry their own
                // validator.
                DataDeal.LANNEVELUserAdmin.UsersRules rules = new DataDeal.LANNEVELUserAdmin.UsersRules(new UsersDAO(session));
                rules.SetValidate(new DataDeal.LANNEVELUserAdmin.UsersValidate());
                string strDeptCode = null;
                // Finds the department by database user, not user id.
                Assert.Equal(1, rules.GetUserDept("DBU1", ref strDeptCode));
                Assert.Equal("D1", strDeptCode);
                List<string> names = new List<string>();
                // Returns the number of users in the department and fills the list with their
                // names.
                Assert.Equal(2, rules.GetUserByDept("D1", ref names));
                Assert.Equal("李四,王五", string.Join(",", names.OrderBy(n => n)));
                // As in the UserAdmin rules, an empty department must throw exactly Exception.
                Assert.Throws<Exception>(() => rules.GetUserByDept("", ref names));
            }
        }

        [Fact]
        public void GetStaffGroupClassList_lists_the_staff_group_classes()
        {
            Db.Exec("delete from STAFF_GROUP_CLASS_DICT", "insert into STAFF_GROUP_CLASS_DICT values (1, '医生组')", "insert into STAFF_GROUP_CLASS_DICT values (2, '护士组')");
            using (ISession session = Db.Open())
            {
                StaffGroupClassDictRecRules rules = new StaffGroupClassDictRecRules(new StaffGroupClassDictDAO(session));
                rules.SetValidate(new StaffGroupClassDictValidate());
                // The list starts with one placeholder entry. The count of 2 and the joined result
                // show it is replaced by the table's rows, not added to.
                IHDStaffGroupClassList list = new IHDStaffGroupClassList { new IHDStaffGroupClassDict() };
                Assert.Equal(2, rules.GetStaffGroupClassList(ref list));
                Assert.Equal("1 医生组,2 护士组", string.Join(",", list.OrderBy(x => x.nSerialNo).Select(x => x.nSerialNo + " " + x.strGroupClass)));
            }
        }

        [Fact]
        public void Staff_DAOs_save_and_read_the_staff()
        {
            Db.Exec("delete from STAFF_DICT", "delete from DRUGSCALE", "insert into DRUGSCALE values (1, 'D1', '内科', '李四', 30, 120)");
            using (ISession session = Db.Open())
            {
                StaffDictDAO dao = new StaffDictDAO(session);
                // Saved straight through the DAO with no rule or validator. E2 leaves input code,
                // title and user name unset.
                dao.Save(new ModelMapping.StaffDict { EmpNo = "E1", Name = "李四", InputCode = "LS", Job = "医生", Title = "主治医师", UserName = "U1" });
                dao.Save(new ModelMapping.StaffDict { EmpNo = "E2", Name = "王五", Job = "护士" });
                IHDStaffList staff = new IHDStaffList();
                // The HQL projection must list the six fields in this order, since the DAO fills
                // each staff entry from them in that order.
                Assert.Equal(1, dao.GetStaffListByJob("select s.EmpNo, s.Name, s.InputCode, s.Job, s.Title, s.UserName from StaffDict s where s.Job = '医生'", ref staff));
                Assert.Equal("E1 李四 LS 医生 主治医师 U1", string.Join(" ", staff[0].strEmpNO, staff[0].strName, staff[0].strInputCode, staff[0].strJob, staff[0].strTitle, staff[0].strUserName));
                IHDStaff one = new IHDStaff();
                // Here the DAO takes a whole-entity HQL query and copies the single match into the
                // entry passed by ref.
                Assert.Equal(1, dao.GetStaffDict("from StaffDict s where s.EmpNo = 'E2'", ref one));
                Assert.Equal("王五", one.strName);

                IHDStaffListDAO listDao = new IHDStaffListDAO(session);
                staff = new IHDStaffList();
                // Without a job filter both saved staff rows are returned.
                Assert.Equal(2, listDao.GetStaffList("select s.EmpNo, s.Name, s.InputCode, s.Job, s.Title, s.UserName from StaffDict s", ref staff));
                IHDDrugScaleList scales = new IHDDrugScaleList();
                // The procedure name and its parameter map go to the DAO, which returns the number
                // of drug scale rows read, here the single DRUGSCALE row.
                Assert.Equal(1, listDao.GetDoctorDrugScaleListByProcduce("set_client_id_proc", new Dictionary<string, object> { { "p_client_id", "C1" } }, ref scales));
                // The drug scale is 30 divided by 120 from the seeded row, so 0.25.
                Assert.Equal("D1 内科 李四 0.25", string.Join(" ", scales[0].strDeptCode, scales[0].strDeptName, scales[0].strDoctor, scales[0].lDrugScale));
            }
        }
    }
}
