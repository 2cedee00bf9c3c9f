using System;
using System.Collections.Generic;
using System.Linq;
using DataDeal.IHDOperationTreat;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using Xunit;

namespace DataDeal.Tests
{
    public class OperationTests
    {
        private static readonly DateTime Day = new DateTime(2026, 3, 1, 9, 0, 0);

        private static object Scalar(string sql)
        {
            using (ISession session = Db.Open())
                return session.CreateSQLQuery(sql).UniqueResult();
        }

        private static int Count(string table, string where = "1=1")
        {
            return Convert.ToInt32(Scalar("select count(*) from " + table + " where " + where));
        }

        private static string At(DateTime dt)
        {
            return "'" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "'";
        }

        /// <summary>
        /// A select of n columns read by position: null except the "index:expression" pairs given.
        /// </summary>
        private static string Select(int n, string from, params string[] cols)
        {
            string[] c = Enumerable.Repeat("null", n).ToArray();
            foreach (string s in cols)
                c[int.Parse(s.Substring(0, s.IndexOf(':')))] = s.Substring(s.IndexOf(':') + 1);
            return "select " + string.Join(",", c) + " from " + from;
        }

        /// <summary>
        /// Operations 1 (two names) and 2 (one name) of P1, with their anesthesia and arrival.
        /// </summary>
        private static void TwoOperations()
        {
            Db.Exec("delete from OPERATION_MASTER", "delete from OPERATION_NAME",
                "insert into OPERATION_MASTER (PATIENT_ID, VISIT_ID, OPER_ID, ANESTHESIA_METHOD, START_DATE_TIME, OPERATION_CLASS) values ('P1', 1, 1, '全麻', " + At(Day) + ", 'A')",
                "insert into OPERATION_MASTER (PATIENT_ID, VISIT_ID, OPER_ID, ANESTHESIA_METHOD, START_DATE_TIME) values ('P1', 1, 2, '局麻', " + At(Day.AddDays(1)) + ")",
                "insert into OPERATION_NAME values ('P1', 1, 1, 1, '阑尾切除', '2')",
                "insert into OPERATION_NAME values ('P1', 1, 1, 2, '腹腔探查', '1')",
                "insert into OPERATION_NAME values ('P1', 1, 2, 1, '清创缝合', '1')");
        }

        private const string Joined = "OPERATION_MASTER m, OPERATION_NAME n where n.PATIENT_ID = m.PATIENT_ID and n.VISIT_ID = m.VISIT_ID and n.OPER_ID = m.OPER_ID order by m.OPER_ID, n.OPERATION_NO";

        [Fact]
        public void IHDFZOperationApplyListRules_lists_applications_with_dept_names_from_tomorrow_on()
        {
            Db.Exec("delete from OPERATION_APPLY", "delete from DEPT_DICT",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D1', '普外科')", "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('R1', '一号手术室')",
                "insert into OPERATION_APPLY (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATING_DEPT, OPERATING_ROOM, SCHEDULED_DATE_TIME, NAME, AGE) values ('P1', 1, 1, 'D1', 'R1', " + At(DateTime.Today.AddDays(1).AddHours(8)) + ", '张三', 40)",
                "insert into OPERATION_APPLY (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATING_DEPT, OPERATING_ROOM, SCHEDULED_DATE_TIME) values ('P2', 1, 1, 'D1', 'R1', " + At(DateTime.Today) + ")");
            using (ISession session = Db.Open())
            {
                IHDFZOperationApplyListRules rules = new IHDFZOperationApplyListRules(session);
                IHDFZOperationApplyList list = new IHDFZOperationApplyList();
                Assert.Equal(1, rules.GetOperationApply(true, ref list));
                Assert.Equal("P1|张三|40|普外科|一号手术室", string.Join("|", list[0].strPatientID, list[0].strName, list[0].nAge, list[0].strOperationDeptName, list[0].strOperationRoomName));
                Assert.Equal(2, rules.GetOperationApply(false, ref list));
            }
        }

        [Fact]
        public void IHDOperationExpInfoRules_reads_a_schedule_and_an_operation_with_their_names()
        {
            Db.Exec("delete from OPERATION_SCHEDULE", "delete from SCHEDULED_OPERATION_NAME", "delete from OPERATION_MASTER", "delete from OPERATION_NAME",
                "insert into OPERATION_SCHEDULE (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATION_SCALE, SURGEON, ANESTHESIA_DOCTOR, SCHEDULED_DATE_TIME, ACK_INDICATOR, ENTERED_BY) values ('P1', 1, 2, '大', '李刀', '王麻', " + At(Day) + ", 1, 'E1')",
                "insert into OPERATION_SCHEDULE (PATIENT_ID, VISIT_ID, SCHEDULE_ID, ACK_INDICATOR) values ('P1', 1, 3, 0)",
                "insert into SCHEDULED_OPERATION_NAME values ('P1', 1, 2, 2, '腹腔探查', '1')",
                "insert into SCHEDULED_OPERATION_NAME values ('P1', 1, 2, 1, '阑尾切除', '2')",
                "insert into SCHEDULED_OPERATION_NAME values ('P2', 1, 3, 1, '清创缝合', '1')",
                "insert into OPERATION_MASTER (PATIENT_ID, VISIT_ID, OPER_ID, OPERATION_CLASS, SURGEON, REQ_BY) values ('P1', 1, 4, 'A', '李刀', 'R1')",
                "insert into OPERATION_NAME values ('P1', 1, 4, 1, '阑尾切除', '2')");
            using (ISession session = Db.Open())
            {
                IHDOperationExpInfoRules rules = new IHDOperationExpInfoRules(session);
                IHDOperationExpInfo info = new IHDOperationExpInfo();
                Assert.Equal(2, rules.GetOperationScheduleInfo("P1", 1, 2, ref info));
                Assert.Equal("大|李刀|王麻|E1|2", string.Join("|", info.strOperationScale, info.strSurgeon, info.strAnesthesiaDoctor, info.strReqBy, info.nOperID));
                Assert.Equal(Day, info.dtScheduleDateTime);
                Assert.Equal(IHDEnumOperationResultStatus.IHD_OPERATION_RESULT_COMPLETE, info.eOperResultStatus);
                Assert.Equal("1阑尾切除 2腹腔探查", string.Join(" ", info.clslistOperationExecuted.Select(o => o.nItemNo + o.strOperation)));
                // The outer join keeps a schedule without names of its own (P2's name is not its).
                info = new IHDOperationExpInfo();
                Assert.Equal(1, rules.GetOperationScheduleInfo("P1", 1, 3, ref info));
                Assert.Equal(IHDEnumOperationResultStatus.IHD_OPERATION_RESULT_UNEXECUTED, info.eOperResultStatus);
                Assert.Null(info.clslistOperationExecuted[0].strOperation);
                info = new IHDOperationExpInfo();
                Assert.Equal(1, rules.GetOperationExpInfo("P1", 1, 4, ref info));
                Assert.Equal((IHDEnumOperationClass)'A', info.eOperationClass);
                Assert.Equal(IHDEnumOperationResultStatus.IHD_OPERATION_RESULT_OPERATED, info.eOperResultStatus);
                Assert.Equal("4|R1|阑尾切除", string.Join("|", info.nOperID, info.strReqBy, info.clslistOperationExecuted[0].strOperation));
            }
        }

        [Fact]
        public void IHDPatOperApplyListRules_lists_the_patients_of_a_dept_or_ward_by_bed()
        {
            Db.Exec("delete from PAT_MASTER_INDEX", "delete from PATS_IN_HOSPITAL",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, SEX, DATE_OF_BIRTH, INP_NO, CHARGE_TYPE) values ('P1', '张三', '男', " + At(Day.Date) + ", 'I1', '自费')",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME) values ('P2', '李四')",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, WARD_CODE, VISIT_ID, DEPT_CODE, BED_NO, DIAGNOSIS, TOTAL_COSTS) values ('P1', 'W1', 2, 'D1', 5, '阑尾炎', 100.5)",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, WARD_CODE, VISIT_ID, DEPT_CODE, BED_NO) values ('P2', 'W1', 1, 'D2', 3)");
            using (ISession session = Db.Open())
            {
                IHDPatOperApplyListRules rules = new IHDPatOperApplyListRules(session);
                IHDPatOperApplyList list = new IHDPatOperApplyList();
                Assert.Equal(1, rules.GetOperApplyPatList("D1", null, ref list));
                IHDPatOperApply p = list[0];
                Assert.Equal("P1|2|5|阑尾炎|张三|男|自费|100.5|I1|W1", string.Join("|", p.strPatientID, p.nVisitID, p.nBedNo, p.strDiagnosis, p.strName, p.strSex, p.strChargeType, p.dTotalCosts, p.strInpNo, p.strWardCode));
                Assert.Equal(Day.Date, p.dtDateOfBirth);
                Assert.Equal(2, rules.GetOperApplyPatList("", "W1", ref list));
                Assert.Equal("P2", list[0].strPatientID);
                Assert.Throws<CIHDDBException>(() => rules.GetOperApplyPatList("", null, ref list));
            }
        }

        [Fact]
        public void OperationApplyRules_inserts_reads_the_max_schedule_id_and_deletes()
        {
            Db.Exec("delete from OPERATION_APPLY");
            using (ISession session = Db.Open())
            {
                OperationApplyRules rules = new OperationApplyRules(session);
                int nMax = -1;
                Assert.Equal(1, rules.GetMaxOperationApplyScheduleId("P1", 1, ref nMax));
                Assert.Equal(0, nMax);
                Assert.Equal(1, rules.InsertOperationApply(new IHDFZOperationApply { strPatientID = "P1", nVisitID = 1, nScheduleID = 1, nAge = 40, strFourthAssistant = "F4", strXH = "X1", dtScheduleDateTime = Day }));
                rules.InsertOperationApply(new IHDFZOperationApply { strPatientID = "P1", nVisitID = 1, nScheduleID = 2 });
                rules.InsertOperationApply(new IHDFZOperationApply { strPatientID = "P1", nVisitID = 2, nScheduleID = 5 });
                Assert.Equal(1, rules.GetMaxOperationApplyScheduleId("P1", 1, ref nMax));
                Assert.Equal(2, nMax);
                Assert.Equal("F4|X1|40", Scalar("select FOUTH_ASSISTANT || '|' || XH || '|' || AGE from OPERATION_APPLY where SCHEDULE_ID = 1"));
                Assert.Equal(1, rules.DeleteOperationApply(new IHDFZOperationApply { strPatientID = "P1", nVisitID = 1, nScheduleID = 1 }));
                Assert.Equal(1, rules.DeleteOperationApply(new IHDFZOperationApply { strPatientID = "P1", nVisitID = 1 }));
                Assert.Throws<CIHDDBException>(() => rules.InsertOperationApply(new IHDFZOperationApply { strPatientID = "P1", nVisitID = 1 }));
            }
            Assert.Equal(1, Count("OPERATION_APPLY"));
        }

        [Fact]
        public void OperationReportRules_inserts_updates_searches_and_deletes_reports()
        {
            Db.Exec("delete from OPERATION_REPORT");
            using (ISession session = Db.Open())
            {
                OperationReportRules rules = new OperationReportRules(session);
                int nItemNo = -1;
                Assert.Equal(1, rules.GetMaxItemNo("O1", ref nItemNo));
                Assert.Equal(0, nItemNo);
                Assert.Equal(1, rules.InsertOperationReport(new IHDOperationReport { strOperationNo = "O1", nItemNo = 1, strDocumentType = "T", strFirstPath = "a", strFilterScheduleId = "S1" }));
                rules.InsertOperationReport(new IHDOperationReport { strOperationNo = "O1", nItemNo = 2, strDocumentType = "T" });
                rules.InsertOperationReport(new IHDOperationReport { strOperationNo = "O2", nItemNo = 7, strDocumentType = "T" });
                rules.GetMaxItemNo("O1", ref nItemNo);
                Assert.Equal(2, nItemNo);
                Assert.Equal(1, rules.UpdateOperationReport(new IHDOperationReport { strOperationNo = "O1", nItemNo = 1, strDocumentType = "T", strFirstPath = "b'c", strDataType = "jpg" }));
            }
            using (ISession session = Db.Open())
            {
                OperationReportRules rules = new OperationReportRules(session);
                IHDOperationReportList list = new IHDOperationReportList();
                Assert.Equal(2, rules.SearchOperationReport(new IHDOperationReportQry { strOperationNo = "O1", strDocumentType = "T" }, ref list));
                Assert.Equal("1|b'c|jpg", list[0].nItemNo + "|" + list[0].strFirstPath + "|" + list[0].strDataType);
                Assert.Equal(1, rules.SearchOperationReport(new IHDOperationReportQry { nItemNo = 7 }, ref list));
                Assert.Equal(2, rules.DeleteOperationReport("O1", "T"));
            }
            Assert.Equal(1, Count("OPERATION_REPORT"));
        }

        [Fact]
        public void OperationRules_numbers_inserts_lists_and_deletes_patient_operations()
        {
            Db.Exec("delete from OPERATION");
            using (ISession session = Db.Open())
            {
                OperationRules rules = new OperationRules(session);
                string strNo1 = null, strNo2 = null;
                Assert.Equal(1, rules.FetchNewOperationNo(ref strNo1));
                rules.FetchNewOperationNo(ref strNo2);
                Assert.Equal(int.Parse(strNo1) + 1, int.Parse(strNo2));
                Assert.Equal(1, rules.InsertPatOperInfo(new IHDPatOperationInfo { strPatientID = "P1", nVisitID = 1, nOperationNo = 1, strOperationDesc = "阑尾切除", strOperator = "李刀", strAnesthesiaDoctor = "王麻", dtOperationDate = Day }));
                rules.InsertPatOperInfo(new IHDPatOperationInfo { strPatientID = "P1", nVisitID = 1, nOperationNo = 2 });
                rules.InsertPatOperInfo(new IHDPatOperationInfo { strPatientID = "P1", nVisitID = 2, nOperationNo = 1 });
                IHDPatOperationInfoList list = new IHDPatOperationInfoList();
                Assert.Equal(2, rules.GetPatOperInfo("P1", 1, ref list));
                IHDPatOperationInfo info = list.Single(o => o.nOperationNo == 1);
                Assert.Equal("阑尾切除|李刀|王麻", info.strOperationDesc + "|" + info.strOperator + "|" + info.strAnesthesiaDoctor);
                Assert.Equal(Day, info.dtOperationDate);
                Assert.Equal(1, rules.DeletePatOperInfo(new IHDPatOperationInfo { strPatientID = "P1", nVisitID = 1, nOperationNo = 2 }));
                Assert.Equal(1, rules.DeletePatOperInfo(new IHDPatOperationInfo { strPatientID = "P1", nVisitID = 1 }));
            }
            Assert.Equal(1, Count("OPERATION", "VISIT_ID = 2"));
            Assert.Equal(1, Count("OPERATION"));
        }

        [Fact]
        public void ScheduledOperationNameRules_inserts_names_and_deletes_those_of_one_schedule()
        {
            Db.Exec("delete from SCHEDULED_OPERATION_NAME");
            using (ISession session = Db.Open())
            {
                ScheduledOperationNameRules rules = new ScheduledOperationNameRules(session);
                Assert.Equal(1, rules.InsertScheduledOperationName(new IHDScheduleOperationName { strPatientID = "P1", nVisitID = 1, nScheduleID = 2, nOperationNo = 1, strOperation = "阑尾切除", strOperationScale = "2" }));
                rules.InsertScheduledOperationName(new IHDScheduleOperationName { strPatientID = "P1", nVisitID = 1, nScheduleID = 2, nOperationNo = 2 });
                rules.InsertScheduledOperationName(new IHDScheduleOperationName { strPatientID = "P1", nVisitID = 1, nScheduleID = 3, nOperationNo = 1 });
                Assert.Equal("阑尾切除|2", Scalar("select OPERATION || '|' || OPERATION_SCALE from SCHEDULED_OPERATION_NAME where SCHEDULE_ID = 2 and OPERATION_NO = 1"));
                Assert.Equal(2, rules.DeleteOperationScheduleName("P1", 1, 2));
                Assert.Throws<CIHDDBException>(() => rules.InsertScheduledOperationName(new IHDScheduleOperationName { strPatientID = "P1", nVisitID = 1 }));
            }
            Assert.Equal(1, Count("SCHEDULED_OPERATION_NAME"));
        }
    }
}
