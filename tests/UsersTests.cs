using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using DataDeal.IHDDBUserAgent;
using DataDeal.IHDDBUserAgent.BillRules.SearchList;
using DataDeal.IHDDoctorAdmin;
using DataDeal.IHDUserAdmin;
using EMRS.DataModel;
using NHibernate;
using Xunit;

namespace DataDeal.Tests
{
    /// <summary>
    /// Users, sessions, audit and staff: IHDDBUserAgent, IHDUserAdmin, LANNEVELUserAdmin and
    /// IHDDoctorAdmin.
    /// </summary>
    public class UsersTests
    {
        private static object Scalar(ISession session, string sql)
        {
            return session.CreateSQLQuery(sql).UniqueResult();
        }

        private static long Count(string table, string where = "1=1")
        {
            using (ISession session = Db.Open())
                return Convert.ToInt64(Scalar(session, "select count(*) from " + table + " where " + where));
        }

        [Fact]
        public void BusinessEventDetailLogRule_adds_details_and_deletes_those_of_a_client()
        {
            Db.Exec("delete from BUSINESS_EVENT_DETAIL_LOG");
            using (ISession session = Db.Open())
            {
                BusinessEventDetailLogRule rule = new BusinessEventDetailLogRule(new BusinessEventDetailLogDAO(session));
                rule.SetValidate(new BusinessEventDetailLogValidater());
                foreach (string client in new[] { "C1", "C1", "C2" })
                    Assert.Equal(0, rule.AddBusinessDetailLog(new IHDBusinessEventDetailLog
                        { strClientID = client, strPtientId = "P1", eBusinessDetailType = (IHDEnumBusinessDetailType)3 }));
                Assert.Throws<CIHDDBException>(() => rule.AddBusinessDetailLog(new IHDBusinessEventDetailLog()));
                Assert.Equal(3, Count("BUSINESS_EVENT_DETAIL_LOG", "PATIENT_ID = 'P1' and BUSINESS_OPERATE_ID = 3 and AT_DATE is not null"));
                Assert.Equal(0, rule.DeleteBusinessDetailLog("C1"));
            }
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
                Assert.Equal(0, rule.AddBusinessMasterLog(new IHDBusinessEventMasterLog
                    { strClientID = "C1", strComputerID = "PC1", strUserID = "U1", nBusinessMasterType = 2 }));
                Assert.Throws<CIHDDBInvalidParamExp>(() => rule.AddBusinessMasterLog(new IHDBusinessEventMasterLog { strClientID = "C2" }));
                Assert.Equal(1, rule.UpdateResultByClientId("C1", 9));
                Assert.Equal(0, rule.UpdateResultByClientId("C9", 9));
            }
            Assert.Equal(1, Count("BUSINESS_EVENT_MASTER_LOG", "CLIENT_ID = 'C1' and USER_ID = 'U1' and COMPUTER_ID = 'PC1' and BUSINESS_OPERATE_ID = 2 and BUSINESS_RESULT = 9"));
            using (ISession session = Db.Open())
            {
                BusinessEventMasterLogRule rule = new BusinessEventMasterLogRule(new BusinessEventMasterLogDAO(session));
                Assert.Equal(0, rule.DeleteBusinessMasterLog("C1"));
            }
            Assert.Equal(0, Count("BUSINESS_EVENT_MASTER_LOG"));
        }

        [Fact]
        public void SearchLog_groups_the_details_under_their_master_with_names_and_texts()
        {
            Db.Exec("delete from BUSINESS_EVENT_DETAIL_LOG", "delete from BUSINESS_EVENT_MASTER_LOG", "delete from BUSINESS_OPERATE_DICT",
                "delete from PAT_MASTER_INDEX", "delete from DEPT_DICT", "delete from USERS", "delete from COMPUTER",
                "insert into BUSINESS_OPERATE_DICT values (1, '登录')", "insert into BUSINESS_OPERATE_DICT values (2, '查看病历')",
                "insert into PAT_MASTER_INDEX values ('P1', '张三')",
                "insert into DEPT_DICT values ('D1', '内科')", "insert into DEPT_DICT values ('W1', '一病区')",
                "insert into USERS values ('U1', '李四', 'D1', 'DBU1')",
                "insert into COMPUTER (COMPUTER_ID, COMPUTER_NAME, DEPT_CODE, WARD_CODE) values ('PC1', 'PC-1', 'D1', 'W1')",
                "insert into BUSINESS_EVENT_MASTER_LOG values ('C1', sysdate, 'U1', 'PC1', 1, 0)",
                "insert into BUSINESS_EVENT_MASTER_LOG values ('C2', sysdate, 'U1', 'PC1', 1, 0)",
                "insert into BUSINESS_EVENT_DETAIL_LOG values (1, 'C1', sysdate, 'P1', 2)",
                "insert into BUSINESS_EVENT_DETAIL_LOG values (2, 'C1', sysdate, 'P1', 2)",
                "insert into BUSINESS_EVENT_DETAIL_LOG values (3, 'C2', sysdate, 'P1', 2)");
            using (ISession session = Db.Open())
            {
                IHDBusinessLogInfoExListRule rule = new IHDBusinessLogInfoExListRule(new IHDBusinessLogInfoExListDAO(session));
                IHDBusinessLogInfoExList list = new IHDBusinessLogInfoExList();
                Assert.Equal(2, rule.SearchLog(new IHDBusinessLogQry(), ref list));
                IHDBusinessLogInfoEx c1 = list.Single(x => x.strClientID == "C1");
                Assert.Equal(new[] { "李四", "内科", "PC-1", "内科", "一病区", "登录" },
                    new[] { c1.strUserName, c1.strUserDeptName, c1.strComputerName, c1.strDeptName, c1.strWardName, c1.strDNABusinessOperateText });
                Assert.Equal(2, c1.clsListBusinessEventDetailLog.Count);
                Assert.All(c1.clsListBusinessEventDetailLog, d => Assert.Equal("张三 查看病历", d.strPatientName + " " + d.strBusinessDetailText));
                Assert.Single(list.Single(x => x.strClientID == "C2").clsListBusinessEventDetailLog);
            }
        }

        [Fact]
        public void ComputerRule_keeps_the_passport_of_an_IP_and_finds_the_computer()
        {
            Db.Exec("delete from COMPUTER",
                "insert into COMPUTER values ('PC1', 'PC-1', 'HD1', '10.0.0.1', 'MAC1', 'D1', 'W1', 2, 1, 3, '41')");
            using (ISession session = Db.Open())
            {
                ComputerRule rule = new ComputerRule(new DataDeal.IHDDBUserAgent.ComputerDAO(session));
                rule.SetValidate(new ComputerValidater());
                string strPassport = null;
                Assert.Equal(1, rule.ReadPassport("10.0.0.1", true, ref strPassport));
                Assert.Equal("41", strPassport);
                Assert.Equal(1, rule.ReadVerifyCode("10.0.0.1", ref strPassport));
                Assert.Equal("42", strPassport);
                Assert.Equal(1, rule.SetPassport("10.0.0.1", "77"));
                Assert.Equal(0, rule.SaveVerifyCode("10.0.0.9", "77"));
                Assert.Equal(0, rule.ReadPassport("10.0.0.9", false, ref strPassport));
                Assert.Equal("PC-1", rule.GetComputer(new Dictionary<string, object> { { "macaddress", "MAC1" } }).ComputerName);

                IHDComputerInfo info = new IHDComputerInfo();
                Assert.Equal(1, rule.GetComputerID(new IHDComputerInfoQry { strHDID = "HD1", strIPAddress = "10.0.0.1" }, ref info));
                Assert.Equal(new object[] { "PC1", "D1", "W1", true, 2, 3 },
                    new object[] { info.strComputerID, info.strDeptCode, info.strWardCode, info.bValid, (int)info.eSecretLevel, (int)info.ePosition });
                Assert.Equal(0, rule.GetComputerID(new IHDComputerInfoQry { strHDID = "HD1", strIPAddress = "10.0.0.2" }, ref info));
            }
            Assert.Equal(1, Count("COMPUTER", "VERIFYDATA = '77'"));
        }

        [Fact]
        public void GetDBAuditLog_gives_nothing()
        {
            IHDDBAuditLogList list = new IHDDBAuditLogList();
            Assert.Equal(0, new DbaCommonAuditTrailRule().GetDBAuditLog("C1", ref list));
            Assert.Empty(list);
        }

        [Fact]
        public void HDDBUserAgentProceduresRule_runs_the_procedures_on_the_session()
        {
            using (ISession session = Db.Open())
            using (ITransaction tx = session.BeginTransaction())
            {
                HDDBUserAgentProceduresRule rule = new HDDBUserAgentProceduresRule(new HDDBUserAgentProceduresDAO(session));
                Assert.Equal(0, rule.ProcessActIndexTempOrder());
                Assert.Equal(0, rule.ChangeClientId("C7"));
                Assert.Equal(0, rule.SetMyAppContext("EMR", (IHDEnumSecretLevel)2));
                Assert.Equal("EMR|C7|2", Scalar(session, "select group_concat(VARIABLE_VALUE order by VARIABLE_NAME separator '|') from "
                    + "information_schema.USER_VARIABLES where VARIABLE_NAME in ('client_id', 'app_filter', 'computer_secret_level')"));
                Assert.Throws<CIHDDBException>(() => rule.SetMyAppContext("", (IHDEnumSecretLevel)2));
            }
        }

        [Fact]
        public void UpdatePatOfDoctor_changes_the_dates_and_validity_of_a_doctors_patient()
        {
            Db.Exec("delete from PATIENT_OF_DOCTOR", "insert into PATIENT_OF_DOCTOR values ('DOC1', 'P1', null, null, 1)");
            using (ISession session = Db.Open())
            {
                PatientOfDoctorRule rule = new PatientOfDoctorRule(new PatientOfDoctorDAO(session));
                rule.SetValidate(new PatientOfDoctorValidate());
                IHDPatientOfUserInfo info = new IHDPatientOfUserInfo
                    { strUserID = "DOC1", strPatientID = "P1", dtStartDate = new DateTime(2026, 1, 2), dtEndDate = new DateTime(2026, 3, 4), nValid = 0 };
                Assert.Equal(1, rule.UpdatePatOfDoctor(info));
                info.strPatientID = "P2";
                Assert.Equal(0, rule.UpdatePatOfDoctor(info));
            }
            Assert.Equal(1, Count("PATIENT_OF_DOCTOR", "VALID = 0 and START_DATE = to_date('2026-01-02', 'yyyy-mm-dd') and END_DATE = to_date('2026-03-04', 'yyyy-mm-dd')"));
        }

        [Fact]
        public void Users_are_found_by_their_database_user_and_password()
        {
            string pwd = FormsAuthentication.HashPasswordForStoringInConfigFile("secret", "sha1");
            Db.Exec("delete from USERS", "delete from USERS_PASSWORD",
                "insert into USERS values ('U1', '李四', 'D1', 'DBU1')", "insert into USERS values ('U2', '王五', 'D1', 'DBU2')",
                "insert into USERS_PASSWORD values ('DBU1', '" + pwd + "')");
            using (ISession session = Db.Open())
            {
                UserAndUsersPasswordRule pwdRule = new UserAndUsersPasswordRule(new UserAndUsersPasswordDAO(session));
                string strUserId = null;
                Assert.Equal(1, pwdRule.GetUserIdByDBUsers("dbu1", "secret", ref strUserId));
                Assert.Equal("U1", strUserId);
                Assert.Equal(0, pwdRule.GetUserIdByDBUsers("dbu1", "wrong", ref strUserId));
                Assert.Equal("李四", new UserAndUsersPasswordDAO(session).GetUsers("DBU1", pwd).UserName);

                UsersRule rule = new UsersRule(new UsersDAO(session));
                rule.SetValidate(new UsersValidater());
                Assert.Equal(1, rule.GetUserIdByDBUser("DBU2", ref strUserId));
                Assert.Equal("U2", strUserId);
                Assert.Equal(0, rule.GetUserIdByDBUser("DBU9", ref strUserId));
                Assert.Equal("王五", rule.GetUser("DBU2").UserName);
                Assert.Throws<CIHDDBInvalidParamExp>(() => rule.GetUser(""));
            }
        }

        [Fact]
        public void ChangePwd_stores_the_hash_of_the_new_password()
        {
            Db.Exec("delete from USERS_PASSWORD", "insert into USERS_PASSWORD values ('DBU1', 'OLD')");
            using (ISession session = Db.Open())
            {
                UsersPasswordRule rule = new UsersPasswordRule(new UsersPasswordDAO(session));
                rule.SetValidate(new UsersPasswordValidater());
                Assert.Equal(1, rule.ChangePwd("DBU1", "new"));
                Assert.Equal(0, rule.ChangePwd("DBU9", "new"));
            }
            Assert.Equal(1, Count("USERS_PASSWORD", "USER_PWD = '" + FormsAuthentication.HashPasswordForStoringInConfigFile("new", "sha1") + "'"));
        }

        [Fact]
        public void GetNewSessionNo_counts_the_sessions_of_each_user()
        {
            Db.Exec("delete from USER_SERIAL_NUMBER", "insert into USER_SERIAL_NUMBER values ('U2', 41)");
            using (ISession session = Db.Open())
            {
                UserSerialNumberRule rule = new UserSerialNumberRule(new UserSerialNumberDAO(session));
                rule.SetValidate(new UserSerialNumberValidater());
                int n = 0;
                Assert.Equal(1, rule.GetNewSessionNo("U1", ref n));
                Assert.Equal(1, n);
                rule.GetNewSessionNo("U1", ref n);
                Assert.Equal(2, n);
                rule.GetNewSessionNo("U2", ref n);
                Assert.Equal(42, n);
                Assert.Equal(7L, new UserSerialNumberDAO(session).FetchNewSessionId("select 7 from dual"));
                Assert.Equal(42m, new UserSerialNumberDAO(session).GetNewSessionNo("select SESSION_NO from USER_SERIAL_NUMBER where USER_ID = 'U2'"));
            }
            Assert.Equal(1, Count("USER_SERIAL_NUMBER", "USER_ID = 'U1' and SESSION_NO = 2"));
        }
    }
}
