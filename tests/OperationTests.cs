/*
 * Runs the operation data layer against a live database through NHibernate sessions. Each fact
 * first empties the tables it uses with Db.Exec, so its result does not depend on earlier facts,
 * and then seeds rows with raw SQL. It then opens a session, calls one rules class or DAO, and
 * checks both the returned count and the fields mapped onto the IHD model objects. Select and
 * Joined build positional SQL for the list DAOs, which read columns by index, and TwoOperations
 * seeds the shared master and name rows. Closing Count and Scalar checks show which rows a delete
 * or update left in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataDeal.IHDOperationTreat;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using Xunit;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    public class OperationTests
    {
        /// <summary>
        /// A fixed instant seeds the date columns, so a round trip can be compared with
        /// Assert.Equal down to the second; the offsets taken from it (AddDays(1), Date) keep
        /// derived rows distinct.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 3, 1, 9, 0, 0);

        /// <summary>
        /// Turns a DateTime into a quoted SQL literal for the seed statements, so 9 o'clock becomes
        /// a literal ending in 09:00:00 inside single quotes; the pattern uses HH, so afternoon
        /// hours stay 24-hour.
        /// </summary>
        private static string At(DateTime dt)
        {
            return "'" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "'";
        }

        /// <summary>
        /// A select of n columns read by position: null except the "index:expression" pairs given
        /// (a typed null: NHibernate cannot read a column of MariaDB's NULL type).
        /// </summary>
        private static string Select(int n, string from, params string[] cols)
        {
            // Every position starts as a typed null, so each column the DAO under test reads
            // exists and has a type even when the fact does not care about it.
            string[] c = Enumerable.Repeat("cast(null as char)", n).ToArray();
            // Each pair is split at its first colon, so "20:m.OPER_ID" puts m.OPER_ID at index 20,
            // and an expression may itself hold colons; an index of n or more throws
            // IndexOutOfRangeException.
            foreach (string s in cols)
                c[int.Parse(s.Substring(0, s.IndexOf(':')))] = s.Substring(s.IndexOf(':') + 1);
            // For example Select(3, "T", "1:a") gives "select cast(null as char),a,cast(null as
            // char) from T".
            return "select " + string.Join(",", c) + " from " + from;
        }

        /// <summary>
        /// Operations 1 (two names) and 2 (one name) of P1, with their anesthesia and arrival.
        /// </summary>
        private static void TwoOperations()
        {
            // Both tables are cleared first, so the joined query below yields exactly three rows:
            // two names for OPER_ID 1 and one for OPER_ID 2. OPERATION_CLASS is set on operation 1
            // only, and operation 2 starts one day after Day, which the master DAO facts read
            // back.
            Db.Exec("delete from OPERATION_MASTER", "delete from OPERATION_NAME",
                "insert into OPERATION_MASTER (PATIENT_ID, VISIT_ID, OPER_ID, ANESTHESIA_METHOD, START_DATE_TIME, OPERATION_CLASS) values ('P1', 1, 1, '全麻', " + At(Day) + ", 'A')",
                "insert into OPERATION_MASTER (PATIENT_ID, VISIT_ID, OPER_ID, ANESTHESIA_METHOD, START_DATE_TIME) values ('P1', 1, 2, '局麻', " + At(Day.AddDays(1)) + ")",
                "insert into OPERATION_NAME (PATIENT_ID, VISIT_ID, OPER_ID, OPERATION_NO, OPERATION, OPERATION_SCALE) values ('P1', 1, 1, 1, '阑尾切除', '2')",
                "insert into OPERATION_NAME (PATIENT_ID, VISIT_ID, OPER_ID, OPERATION_NO, OPERATION, OPERATION_SCALE) values ('P1', 1, 1, 2, '腹腔探查', '1')",
                "insert into OPERATION_NAME (PATIENT_ID, VISIT_ID, OPER_ID, OPERATION_NO, OPERATION, OPERATION_SCALE) values ('P1', 1, 2, 1, '清创缝合', '1')");
        }

        /// <summary>
        /// The join on all three key columns pairs each name with its operation. Sorting by OPER_ID
        /// and then OPERATION_NO keeps the rows of one operation adjacent and in name order. The
        /// order-list fact reverses the sort on purpose to break that adjacency.
        /// </summary>
        private const string Joined = "OPERATION_MASTER m, OPERATION_NAME n where n.PATIENT_ID = m.PATIENT_ID and n.VISIT_ID = m.VISIT_ID and n.OPER_ID = m.OPER_ID order by m.OPER_ID, n.OPERATION_NO";

        [Fact]
        public void IHDFZOperationApplyListRules_lists_applications_with_dept_names_from_tomorrow_on()
        {
            // The dictionary maps both the dept code D1 and the room code R1 to names. The first
            // application is scheduled tomorrow at 08:00 with a name and age; the second is at
            // midnight today and has neither.
            Db.Exec("delete from OPERATION_APPLY", "delete from DEPT_DICT",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D1', '普外科')", "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('R1', '一号手术室')",
                "insert into OPERATION_APPLY (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATING_DEPT, OPERATING_ROOM, SCHEDULED_DATE_TIME, NAME, AGE) values ('P1', 1, 1, 'D1', 'R1', " + At(DateTime.Today.AddDays(1).AddHours(8)) + ", '张三', 40)",
                "insert into OPERATION_APPLY (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATING_DEPT, OPERATING_ROOM, SCHEDULED_DATE_TIME) values ('P2', 1, 1, 'D1', 'R1', " + At(DateTime.Today) + ")");
            using (ISession session = Db.Open())
            {
                IHDFZOperationApplyListRules rules = new IHDFZOperationApplyListRules(session);
                IHDFZOperationApplyList list = new IHDFZOperationApplyList();
                // With true, only the application after today comes back, so the midnight-today
                // row is left out; the return value is the number of entries read.
                Assert.Equal(1, rules.GetOperationApply(true, ref list));
                // Both the dept name and the room name are looked up from DEPT_DICT by code, and
                // the age comes back as a number.
                Assert.Equal("P1|张三|40|普外科|一号手术室", string.Join("|", list[0].strPatientID, list[0].strName, list[0].nAge, list[0].strOperationDeptName, list[0].strOperationRoomName));
                // With false the date limit is dropped and both applications are counted.
                Assert.Equal(2, rules.GetOperationApply(false, ref list));
            }
        }

        [Fact]
        public void IHDOperationExpInfoRules_reads_a_schedule_and_an_operation_with_their_names()
        {
            // Schedule 2 is acknowledged (ACK_INDICATOR 1) and has two names, inserted in reverse
            // OPERATION_NO order. Schedule 3 is unacknowledged and has no names of its own; the
            // only other name belongs to P2. Operation 4 in OPERATION_MASTER has one name and a
            // REQ_BY value.
            Db.Exec("delete from OPERATION_SCHEDULE", "delete from SCHEDULED_OPERATION_NAME", "delete from OPERATION_MASTER", "delete from OPERATION_NAME",
                "insert into OPERATION_SCHEDULE (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATION_SCALE, SURGEON, ANESTHESIA_DOCTOR, SCHEDULED_DATE_TIME, ACK_INDICATOR, ENTERED_BY) values ('P1', 1, 2, '大', '李刀', '王麻', " + At(Day) + ", 1, 'E1')",
                "insert into OPERATION_SCHEDULE (PATIENT_ID, VISIT_ID, SCHEDULE_ID, ACK_INDICATOR) values ('P1', 1, 3, 0)",
                "insert into SCHEDULED_OPERATION_NAME (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATION_NO, OPERATION, OPERATION_SCALE) values ('P1', 1, 2, 2, '腹腔探查', '1')",
                "insert into SCHEDULED_OPERATION_NAME (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATION_NO, OPERATION, OPERATION_SCALE) values ('P1', 1, 2, 1, '阑尾切除', '2')",
                "insert into SCHEDULED_OPERATION_NAME (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATION_NO, OPERATION, OPERATION_SCALE) values ('P2', 1, 3, 1, '清创缝合', '1')",
                "insert into OPERATION_MASTER (PATIENT_ID, VISIT_ID, OPER_ID, OPERATION_CLASS, SURGEON, REQ_BY) values ('P1', 1, 4, 'A', '李刀', 'R1')",
                "insert into OPERATION_NAME (PATIENT_ID, VISIT_ID, OPER_ID, OPERATION_NO, OPERATION, OPERATION_SCALE) values ('P1', 1, 4, 1, '阑尾切除', '2')");
            using (ISession session = Db.Open())
            {
                IHDOperationExpInfoRules rules = new IHDOperationExpInfoRules(session);
                IHDOperationExpInfo info = new IHDOperationExpInfo();
                // The count returned is the number of joined rows, here one per scheduled name.
                Assert.Equal(2, rules.GetOperationScheduleInfo("P1", 1, 2, ref info));
                // ENTERED_BY of the schedule is read into strReqBy, and nOperID carries the
                // schedule id.
                Assert.Equal("大|李刀|王麻|E1|2", string.Join("|", info.strOperationScale, info.strSurgeon, info.strAnesthesiaDoctor, info.strReqBy, info.nOperID));
                Assert.Equal(Day, info.dtScheduleDateTime);
                // ACK_INDICATOR 1 maps to the COMPLETE status.
                Assert.Equal(IHDEnumOperationResultStatus.IHD_OPERATION_RESULT_COMPLETE, info.eOperResultStatus);
                // The names come back ordered by item number even though number 2 was inserted
                // first.
                Assert.Equal("1阑尾切除 2腹腔探查", string.Join(" ", info.clslistOperationExecuted.Select(o => o.nItemNo + o.strOperation)));
                // The outer join keeps a schedule without names of its own (P2's name is not its).
                info = new IHDOperationExpInfo();
                // The single outer-joined row still counts as 1, and its name fields are null.
                Assert.Equal(1, rules.GetOperationScheduleInfo("P1", 1, 3, ref info));
                // ACK_INDICATOR 0 maps to UNEXECUTED.
                Assert.Equal(IHDEnumOperationResultStatus.IHD_OPERATION_RESULT_UNEXECUTED, info.eOperResultStatus);
                Assert.Null(info.clslistOperationExecuted[0].strOperation);
                info = new IHDOperationExpInfo();
                // The same info shape is filled from OPERATION_MASTER and OPERATION_NAME instead
                // of the schedule tables.
                Assert.Equal(1, rules.GetOperationExpInfo("P1", 1, 4, ref info));
                // The one-character OPERATION_CLASS value is cast straight to the enum, so 'A'
                // becomes (IHDEnumOperationClass)'A'.
                Assert.Equal((IHDEnumOperationClass)'A', info.eOperationClass);
                // An operation read from the master table reports OPERATED; here REQ_BY, not
                // ENTERED_BY, fills strReqBy.
                Assert.Equal(IHDEnumOperationResultStatus.IHD_OPERATION_RESULT_OPERATED, info.eOperResultStatus);
                Assert.Equal("4|R1|阑尾切除", string.Join("|", info.nOperID, info.strReqBy, info.clslistOperationExecuted[0].strOperation));
            }
        }

        [Fact]
        public void IHDPatOperApplyListRules_lists_the_patients_of_a_dept_or_ward_by_bed()
        {
            // P1 has full index data and sits in dept D1, bed 5. P2 has only a name and sits in
            // dept D2, bed 3. Both are in ward W1.
            Db.Exec("delete from PAT_MASTER_INDEX", "delete from PATS_IN_HOSPITAL",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, SEX, DATE_OF_BIRTH, INP_NO, CHARGE_TYPE) values ('P1', '张三', '男', " + At(Day.Date) + ", 'I1', '自费')",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME) values ('P2', '李四')",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, WARD_CODE, VISIT_ID, DEPT_CODE, BED_NO, DIAGNOSIS, TOTAL_COSTS) values ('P1', 'W1', 2, 'D1', 5, '阑尾炎', 100.5)",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, WARD_CODE, VISIT_ID, DEPT_CODE, BED_NO) values ('P2', 'W1', 1, 'D2', 3)");
            using (ISession session = Db.Open())
            {
                IHDPatOperApplyListRules rules = new IHDPatOperApplyListRules(session);
                IHDPatOperApplyList list = new IHDPatOperApplyList();
                // An empty ward (null) with dept D1 selects by dept, so only P1 is returned.
                Assert.Equal(1, rules.GetOperApplyPatList("D1", null, ref list));
                IHDPatOperApply p = list[0];
                // The row joins the in-hospital record to the master index: bed, diagnosis and
                // costs come from one table, and name, sex, charge type and inpatient number from
                // the other.
                Assert.Equal("P1|2|5|阑尾炎|张三|男|自费|100.5|I1|W1", string.Join("|", p.strPatientID, p.nVisitID, p.nBedNo, p.strDiagnosis, p.strName, p.strSex, p.strChargeType, p.dTotalCosts, p.strInpNo, p.strWardCode));
                Assert.Equal(Day.Date, p.dtDateOfBirth);
                // An empty dept with ward W1 selects by ward and returns both patients, ordered by
                // bed, so P2 (bed 3) comes before P1 (bed 5).
                Assert.Equal(2, rules.GetOperApplyPatList("", "W1", ref list));
                Assert.Equal("P2", list[0].strPatientID);
                // With neither a dept nor a ward there is no selection, and the call throws
                // CIHDDBException instead of returning an empty list.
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
                // Starts at -1 so the assertion below proves the call wrote 0 for an empty table
                // rather than leaving the value alone.
                int nMax = -1;
                // The call still returns 1 when no application exists and reports a maximum of 0.
                Assert.Equal(1, rules.GetMaxOperationApplyScheduleId("P1", 1, ref nMax));
                Assert.Equal(0, nMax);
                Assert.Equal(1, rules.InsertOperationApply(new IHDFZOperationApply { strPatientID = "P1", nVisitID = 1, nScheduleID = 1, nAge = 40, strFourthAssistant = "F4", strXH = "X1", dtScheduleDateTime = Day }));
                rules.InsertOperationApply(new IHDFZOperationApply { strPatientID = "P1", nVisitID = 1, nScheduleID = 2 });
                // This row belongs to visit 2, and its higher schedule id 5 must not affect the
                // maximum for visit 1.
                rules.InsertOperationApply(new IHDFZOperationApply { strPatientID = "P1", nVisitID = 2, nScheduleID = 5 });
                Assert.Equal(1, rules.GetMaxOperationApplyScheduleId("P1", 1, ref nMax));
                // Only visit 1 of P1 counts, so the maximum is 2, not 5.
                Assert.Equal(2, nMax);
                // Reads the raw columns: strFourthAssistant is stored in FOUTH_ASSISTANT, strXH in
                // XH and nAge in AGE.
                Assert.Equal("F4|X1|40", Scalar("select FOUTH_ASSISTANT || '|' || XH || '|' || AGE from OPERATION_APPLY where SCHEDULE_ID = 1"));
                // With a schedule id set, only that one application is deleted.
                Assert.Equal(1, rules.DeleteOperationApply(new IHDFZOperationApply { strPatientID = "P1", nVisitID = 1, nScheduleID = 1 }));
                // Without a schedule id, the delete covers the rest of the visit's applications,
                // here schedule 2, and again reports 1.
                Assert.Equal(1, rules.DeleteOperationApply(new IHDFZOperationApply { strPatientID = "P1", nVisitID = 1 }));
                // An application without a schedule id cannot be inserted, and the failure
                // surfaces as CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.InsertOperationApply(new IHDFZOperationApply { strPatientID = "P1", nVisitID = 1 }));
            }
            // Only the visit 2 application survives both deletes.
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
                // With no reports, the maximum item number is 0 and the call still returns 1.
                Assert.Equal(1, rules.GetMaxItemNo("O1", ref nItemNo));
                Assert.Equal(0, nItemNo);
                // Each insert returns 1; the O2 report lies outside the O1 searches and deletes
                // and so shows they are scoped.
                Assert.Equal(1, rules.InsertOperationReport(new IHDOperationReport { strOperationNo = "O1", nItemNo = 1, strDocumentType = "T", strFirstPath = "a", strFilterScheduleId = "S1" }));
                rules.InsertOperationReport(new IHDOperationReport { strOperationNo = "O1", nItemNo = 2, strDocumentType = "T" });
                rules.InsertOperationReport(new IHDOperationReport { strOperationNo = "O2", nItemNo = 7, strDocumentType = "T" });
                // The maximum is taken per operation number, so O2's item 7 does not count.
                rules.GetMaxItemNo("O1", ref nItemNo);
                Assert.Equal(2, nItemNo);
                // The new path contains a single quote, and the search below proves it is stored
                // and read back unchanged, together with the new data type.
                Assert.Equal(1, rules.UpdateOperationReport(new IHDOperationReport { strOperationNo = "O1", nItemNo = 1, strDocumentType = "T", strFirstPath = "b'c", strDataType = "jpg" }));
            }
            // A fresh session makes the search results come from what the first session left in
            // the database.
            using (ISession session = Db.Open())
            {
                OperationReportRules rules = new OperationReportRules(session);
                IHDOperationReportList list = new IHDOperationReportList();
                // Both O1 reports match the operation number and document type, and the first
                // entry is item 1 with the updated values.
                Assert.Equal(2, rules.SearchOperationReport(new IHDOperationReportQry { strOperationNo = "O1", strDocumentType = "T" }, ref list));
                Assert.Equal("1|b'c|jpg", list[0].nItemNo + "|" + list[0].strFirstPath + "|" + list[0].strDataType);
                // Criteria left unset in the query object are not applied, so an item number alone
                // finds O2's report.
                Assert.Equal(1, rules.SearchOperationReport(new IHDOperationReportQry { nItemNo = 7 }, ref list));
                // Deleting by operation number and document type removes both O1 reports and
                // returns that count.
                Assert.Equal(2, rules.DeleteOperationReport("O1", "T"));
            }
            // Only O2's report remains.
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
                // Each call hands out a new number as a numeric string, and the next call's number
                // is one higher.
                Assert.Equal(1, rules.FetchNewOperationNo(ref strNo1));
                rules.FetchNewOperationNo(ref strNo2);
                Assert.Equal(int.Parse(strNo1) + 1, int.Parse(strNo2));
                Assert.Equal(1, rules.InsertPatOperInfo(new IHDPatOperationInfo { strPatientID = "P1", nVisitID = 1, nOperationNo = 1, strOperationDesc = "阑尾切除", strOperator = "李刀", strAnesthesiaDoctor = "王麻", dtOperationDate = Day }));
                // The second insert adds another operation for visit 1; the third uses visit 2 and
                // should stay outside the visit 1 list and deletes.
                rules.InsertPatOperInfo(new IHDPatOperationInfo { strPatientID = "P1", nVisitID = 1, nOperationNo = 2 });
                rules.InsertPatOperInfo(new IHDPatOperationInfo { strPatientID = "P1", nVisitID = 2, nOperationNo = 1 });
                IHDPatOperationInfoList list = new IHDPatOperationInfoList();
                // Only visit 1's two operations are listed.
                Assert.Equal(2, rules.GetPatOperInfo("P1", 1, ref list));
                IHDPatOperationInfo info = list.Single(o => o.nOperationNo == 1);
                Assert.Equal("阑尾切除|李刀|王麻", info.strOperationDesc + "|" + info.strOperator + "|" + info.strAnesthesiaDoctor);
                Assert.Equal(Day, info.dtOperationDate);
                // With an operation number set, only that operation is deleted.
                Assert.Equal(1, rules.DeletePatOperInfo(new IHDPatOperationInfo { strPatientID = "P1", nVisitID = 1, nOperationNo = 2 }));
                // Without an operation number, the call deletes what is left of the visit, here
                // operation 1, and returns 1.
                Assert.Equal(1, rules.DeletePatOperInfo(new IHDPatOperationInfo { strPatientID = "P1", nVisitID = 1 }));
            }
            // The visit 2 row is untouched and is also the only row left.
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
                // Each insert returns 1; the third name belongs to schedule 3 and must survive the
                // delete of schedule 2.
                Assert.Equal(1, rules.InsertScheduledOperationName(new IHDScheduleOperationName { strPatientID = "P1", nVisitID = 1, nScheduleID = 2, nOperationNo = 1, strOperation = "阑尾切除", strOperationScale = "2" }));
                rules.InsertScheduledOperationName(new IHDScheduleOperationName { strPatientID = "P1", nVisitID = 1, nScheduleID = 2, nOperationNo = 2 });
                rules.InsertScheduledOperationName(new IHDScheduleOperationName { strPatientID = "P1", nVisitID = 1, nScheduleID = 3, nOperationNo = 1 });
                Assert.Equal("阑尾切除|2", Scalar("select OPERATION || '|' || OPERATION_SCALE from SCHEDULED_OPERATION_NAME where SCHEDULE_ID = 2 and OPERATION_NO = 1"));
                // All names of patient, visit and schedule are deleted together, and the count of
                // removed rows is returned.
                Assert.Equal(2, rules.DeleteOperationScheduleName("P1", 1, 2));
                // A name without a schedule id or operation number fails with CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.InsertScheduledOperationName(new IHDScheduleOperationName { strPatientID = "P1", nVisitID = 1 }));
            }
            Assert.Equal(1, Count("SCHEDULED_OPERATION_NAME"));
        }

        [Fact]
        public void IHDOperationListDAO_counts_pages_and_groups_the_names_of_each_operation()
        {
            TwoOperations();
            using (ISession session = Db.Open())
            {
                IHDOperationListDAO dao = new IHDOperationListDAO(session);
                int nCount = 0, nPages = 0;
                // The count query is raw SQL, and the call returns 1 with the count written to
                // nCount.
                Assert.Equal(1, dao.SearchPatScheduleOperOrderCount("select count(*) from OPERATION_MASTER", ref nCount));
                Assert.Equal(2, nCount);
                // The arguments read as page number, page size and total: page 2 of size 1 over 2
                // rows gives 2 pages, and the wrapped SQL yields only the second row, OPER_ID 2.
                string strPage = dao.OpenSQL(2, 1, nCount, ref nPages, "select OPER_ID from OPERATION_MASTER order by OPER_ID");
                Assert.Equal(2, nPages);
                Assert.Equal(2, DataTransactionMethod.GetIntValue(session.CreateSQLQuery(strPage).List().Cast<object[]>().Single()[0]));
                IHDOperationList list = new IHDOperationList();
                // The three joined rows are grouped into two operations. Only the listed indexes
                // carry data: anesthesia at 3, start time at 4, OPER_ID at 20, class at 24, keys
                // at 28 and 38, and the name's scale, text and number at 40 to 42.
                Assert.Equal(2, dao.GetPatOperOrderList(Select(52, Joined, "3:m.ANESTHESIA_METHOD", "4:m.START_DATE_TIME", "20:m.OPER_ID", "24:m.OPERATION_CLASS",
                    "28:m.PATIENT_ID", "38:m.VISIT_ID", "40:n.OPERATION_SCALE", "41:n.OPERATION", "42:n.OPERATION_NO"), ref list));
                // Operation 1 gathers both of its names with their scales, in OPERATION_NO order.
                Assert.Equal("全麻|A|阑尾切除2 腹腔探查1", list[0].strAnesthesiaMethod + "|" + (char)list[0].eOperationClass + "|"
                    + string.Join(" ", list[0].clsListOperationName.Select(o => o.strOperation + o.strOperatonScale)));
                Assert.Equal(new int?[] { 1, 2 }, list[0].clsListOperationName.Select(o => o.nOperationNo));
                // The start time read at index 4 fills dtArriveDateTime.
                Assert.Equal(Day, list[0].dtArriveDateTime);
                // The schedule-style row uses another 38-column layout. The constant 1 at index 29
                // becomes the Arranged status, and OPER_ID sits at 37.
                Assert.Equal(2, dao.GetPatScheduleOperOrderList(Select(38, Joined, "2:m.ANESTHESIA_METHOD", "16:m.PATIENT_ID", "22:m.VISIT_ID",
                    "24:n.OPERATION", "25:n.OPERATION_NO", "29:1", "37:m.OPER_ID"), ref list));
                Assert.Equal("局麻|清创缝合", list[1].strAnesthesiaMethod + "|" + list[1].clsListOperationName.Single().strOperation);
                Assert.Equal(IHDEnumOperationResultStatus.Arranged, list[1].eOperResultStatus);
                // List entry 0 still has two names, not four, so this call did not add names onto
                // those the first call left in the list.
                Assert.Equal(2, list[0].clsListOperationName.Count);
            }
        }

        [Fact]
        public void IHDPatOperationOrderListDAO_groups_schedules_and_patient_operations()
        {
            TwoOperations();
            using (ISession session = Db.Open())
            {
                IHDPatOperationOrderListDAO dao = new IHDPatOperationOrderListDAO(session);
                IHDPatOperationOrderList list = new IHDPatOperationOrderList();
                // Rows of one operation need not be adjacent here.
                Assert.Equal(2, dao.SearchOperSchedule(Select(29, Joined.Replace("m.OPER_ID, n.OPERATION_NO", "n.OPERATION_NO, m.OPER_ID"), "3:m.PATIENT_ID", "6:'40'",
                    "9:n.OPERATION_NO", "10:n.OPERATION", "17:m.ANESTHESIA_METHOD", "22:m.VISIT_ID", "23:m.OPER_ID", "28:0"), ref list));
                // The nested clsOperation holds the operation fields, and age sits on the order
                // entry itself.
                Assert.Equal("1|40|全麻|阑尾切除 腹腔探查", list[0].clsOperation.nOperID + "|" + list[0].nAge + "|" + list[0].clsOperation.strAnesthesiaMethod + "|"
                    + string.Join(" ", list[0].clsOperation.clsListOperationName.Select(o => o.strOperation)));
                Assert.Equal(IHDEnumOperationResultStatus.Finished, list[0].clsOperation.eOperResultStatus);
                int nCount = 0, nPages = 0;
                // Counts the name rows (three), not the operations; nCount then feeds the paging
                // call below.
                Assert.Equal(1, dao.SearchPatOperOrderCount("select count(*) from OPERATION_NAME", ref nCount));
                Assert.Equal(3, nCount);
                // A 60-column layout that also carries age at 53 and diagnosis at 59. The joined
                // rows again group into two entries.
                Assert.Equal(2, dao.SearchPatOperOrder(Select(60, Joined, "3:m.ANESTHESIA_METHOD", "20:m.OPER_ID", "28:m.PATIENT_ID", "38:m.VISIT_ID",
                    "40:n.OPERATION_SCALE", "41:n.OPERATION", "42:n.OPERATION_NO", "53:'40'", "59:'阑尾炎'"), ref list));
                Assert.Equal("全麻|40|阑尾炎|阑尾切除2 腹腔探查1", list[0].clsOperation.strAnesthesiaMethod + "|" + list[0].nAge + "|" + list[0].strDiagnosis + "|"
                    + string.Join(" ", list[0].clsOperation.clsListOperationName.Select(o => o.strOperation + o.strOperatonScale)));
                // With no column filled beyond those listed, the second entry's status is OnList.
                Assert.Equal(IHDEnumOperationResultStatus.OnList, list[1].clsOperation.eOperResultStatus);
                // A 44-column schedule layout: the constant 1 at index 36 becomes Scheduled, and
                // OPER_ID sits at 43.
                Assert.Equal(2, dao.SearchSchedulePatOperOrder(Select(44, Joined, "2:m.ANESTHESIA_METHOD", "16:m.PATIENT_ID", "22:m.VISIT_ID",
                    "24:n.OPERATION", "25:n.OPERATION_NO", "36:1", "43:m.OPER_ID"), ref list));
                Assert.Equal("局麻|清创缝合", list[1].clsOperation.strAnesthesiaMethod + "|" + list[1].clsOperation.clsListOperationName.Single().strOperation);
                Assert.Equal(IHDEnumOperationResultStatus.Scheduled, list[1].clsOperation.eOperResultStatus);
                // Page 2 of size 2 over 3 rows gives 2 pages, and the page holds only the third
                // name in order.
                string strPage = dao.OpenSQL(2, 2, nCount, ref nPages, "select OPERATION from OPERATION_NAME order by OPER_ID, OPERATION_NO");
                Assert.Equal(2, nPages);
                Assert.Equal("清创缝合", session.CreateSQLQuery(strPage).List().Cast<object[]>().Single()[0]);
            }
        }

        [Fact]
        public void OperationItemDataDAO_numbers_inserts_lists_and_deletes_item_data()
        {
            // The existing row with serial 7 gives a known maximum and must survive the delete
            // scoped to R1.
            Db.Exec("delete from OPERATION_ITEM_DATA", "insert into OPERATION_ITEM_DATA (SERIAL_NO, REF_SERIAL_NO) values (7, 'R2')");
            using (ISession session = Db.Open())
            {
                OperationItemDataDAO dao = new OperationItemDataDAO(session);
                long l = 0;
                // The caller supplies the HQL that computes the next serial: max 7 plus one gives
                // 8.
                Assert.Equal(1, dao.FetchNewOperationItemDataSerialNo("select max(m.SerialNo) + 1 from OperationItemData m", ref l));
                Assert.Equal(8, l);
                Assert.Equal(1, dao.InsertOperationItemData(new OperationItemData { SerialNo = l, RefSerialNo = "R1", DicomModality = "ES", FillerScheduleId = "S1", SecondPath = "p" }));
                IHDOperationItemDataList list = new IHDOperationItemDataList();
                Assert.Equal(1, dao.GetOperationItemData("from OperationItemData m where m.RefSerialNo = 'R1'", ref list));
                // On the model, SerialNo is read into lSerialNo, DicomModality into
                // strDicomMoDality and FillerScheduleId into strFilterScheduleId.
                Assert.Equal("8|ES|S1|p", list[0].lSerialNo + "|" + list[0].strDicomMoDality + "|" + list[0].strFilterScheduleId + "|" + list[0].strSecondPath);
                // The delete takes an HQL from-clause and returns the number of entities it
                // removed.
                Assert.Equal(1, dao.DeleteOperationItemData("from OperationItemData m where m.RefSerialNo = 'R1'"));
            }
            // Only the seeded R2 row is left.
            Assert.Equal(1, Count("OPERATION_ITEM_DATA"));
        }

        [Fact]
        public void OperationMasterDAO_reads_the_start_statuses_next_id_and_count()
        {
            TwoOperations();
            using (ISession session = Db.Open())
            {
                OperationMasterDAO dao = new OperationMasterDAO(session);
                DateTime dt = DateTime.MinValue;
                // Reads operation 2's start time, which is one day after Day.
                Assert.Equal(1, dao.GetOperationMasterDate("select m.StartDateTime from OperationMaster m where m.Id.PatientId = 'P1' and m.Id.OperId = 2", ref dt));
                Assert.Equal(Day.AddDays(1), dt);
                // When no row matches, the call returns 0 and the date is not asserted.
                Assert.Equal(0, dao.GetOperationMasterDate("select m.StartDateTime from OperationMaster m where m.Id.PatientId = 'P9'", ref dt));
                IHDOperationResultStatusInfoList list = new IHDOperationResultStatusInfoList();
                // Each master row becomes one status entry carrying its patient, visit and
                // operation id.
                Assert.Equal(2, dao.GetOperationResultStatusList("from OperationMaster m where m.Id.PatientId = 'P1' order by m.Id.OperId", ref list));
                Assert.Equal("P1|1|2", list[1].strPatientID + "|" + list[1].nVisitID + "|" + list[1].nOperID);
                int n = 0;
                // The reported value is one above the stored maximum: operation ids 1 and 2 give
                // 3.
                Assert.Equal(1, dao.GetMaxOperId("select max(m.Id.OperId) from OperationMaster m where m.Id.PatientId = 'P1'", ref n));
                Assert.Equal(3, n);
                // For a patient with no operations, the next id comes out as 1.
                dao.GetMaxOperId("select max(m.Id.OperId) from OperationMaster m where m.Id.PatientId = 'P9'", ref n);
                Assert.Equal(1, n);
                // The caller's HQL count goes into n, and the call returns 1.
                Assert.Equal(1, dao.GetPatOperOrderCount("select count(*) from OperationMaster m where m.Id.PatientId = 'P1'", ref n));
                Assert.Equal(2, n);
            }
        }

        [Fact]
        public void OperationNameDAO_reads_an_operation_and_its_scale_and_deletes_names()
        {
            TwoOperations();
            using (ISession session = Db.Open())
            {
                OperationNameDAO dao = new OperationNameDAO(session);
                string strOperation = null, strScale = null;
                // Fills both out values from one two-column select: operation 1, name 2.
                Assert.Equal(1, dao.GetOperationAndScale("select m.Operation, m.OperationScale from OperationName m where m.Id.PatientId = 'P1' and m.Id.OperId = 1 and m.Id.OperationNo = 2", ref strOperation, ref strScale));
                Assert.Equal("腹腔探查|1", strOperation + "|" + strScale);
                IHDOperationNamePerformed info = new IHDOperationNamePerformed();
                // Operation 2 has a single name, and its text and scale fill the performed-name
                // object.
                Assert.Equal(1, dao.GetOperationInfo("from OperationName m where m.Id.PatientId = 'P1' and m.Id.OperId = 2", ref info));
                Assert.Equal("清创缝合|1", info.strOperation + "|" + info.strOperationScale);
                // Both names of operation 1 are deleted, and the call returns that count.
                Assert.Equal(2, dao.DeleteOperationName("from OperationName m where m.Id.PatientId = 'P1' and m.Id.OperId = 1"));
            }
            // Only operation 2's name is left.
            Assert.Equal(1, Count("OPERATION_NAME"));
        }

        [Fact]
        public void OperationNamePerformedDAO_inserts_lists_and_deletes_registered_operations()
        {
            // The O2 row lies outside the O1 query and delete and must remain.
            Db.Exec("delete from OPERATION_NAME_PERFORMED", "insert into OPERATION_NAME_PERFORMED (OPERATION_NO, ITEM_NO, OPERATION) values ('O2', 1, 'X')");
            using (ISession session = Db.Open())
            {
                OperationNamePerformedDAO dao = new OperationNamePerformedDAO(session);
                // The composite Id carries the operation number and item number; the other fields
                // map to their columns.
                Assert.Equal(1, dao.InsertOperationNamePerformed(new OperationNamePerformed { Id = new OperationNamePerformedId { OperationNo = "O1", ItemNo = 2 }, Operation = "腹腔探查", OperationCode = "54.11", OperationScale = "1", WoundGrade = "II" }));
                dao.InsertOperationNamePerformed(new OperationNamePerformed { Id = new OperationNamePerformedId { OperationNo = "O1", ItemNo = 1 } });
                IHDOperationNamePerformedList list = new IHDOperationNamePerformedList();
                // The list follows the HQL order by item number, so entry 1 is item 2 with every
                // field set.
                Assert.Equal(2, dao.GetOperationNamePerformed("from OperationNamePerformed m where m.Id.OperationNo = 'O1' order by m.Id.ItemNo", ref list));
                IHDOperationNamePerformed p = list[1];
                Assert.Equal("2|O1|54.11|II|腹腔探查|1", string.Join("|", p.nItemNo, p.strOperationNo, p.strOperationCode, p.strWoundGrade, p.strOperation, p.strOperationScale));
                // Both O1 rows are deleted, and the call returns that count.
                Assert.Equal(2, dao.DeleteOperationNamePerformed("from OperationNamePerformed m where m.Id.OperationNo = 'O1'"));
            }
            Assert.Equal(1, Count("OPERATION_NAME_PERFORMED"));
        }

        [Fact]
        public void OperationScheduleDAO_inserts_counts_updates_reads_statuses_and_deletes()
        {
            // Schedule 1 is seeded as acknowledged; the schedule inserted below is not, until the
            // update.
            Db.Exec("delete from OPERATION_SCHEDULE", "insert into OPERATION_SCHEDULE (PATIENT_ID, VISIT_ID, SCHEDULE_ID, ACK_INDICATOR) values ('P1', 1, 1, 1)");
            using (ISession session = Db.Open())
            {
                OperationScheduleDAO dao = new OperationScheduleDAO(session);
                Assert.Equal(1, dao.InsertOperationSchedule(new OperationSchedule { PatientId = "P1", VisitId = 1, ScheduleId = 2, Surgeon = "李刀", ScheduledDateTime = Day }));
                int n = 0;
                // The maximum schedule id of patient and visit comes back as it is: 2, unlike the
                // master DAO's next id.
                Assert.Equal(1, dao.GetMaxOperationScheduleId("select max(m.ScheduleId) from OperationSchedule m where m.PatientId = 'P1' and m.VisitId = 1", ref n));
                Assert.Equal(2, n);
                Assert.Equal(1, dao.GetOperationScheduleCount("select count(*) from OperationSchedule m where m.PatientId = 'P1'", ref n));
                Assert.Equal(2, n);
                // Only the seeded schedule 1 is acknowledged at this point.
                Assert.Equal(1, dao.GetPatScheduleOperOrderCount("select count(*) from OperationSchedule m where m.AckIndicator = 1", ref n));
                Assert.Equal(1, n);
                // A bulk HQL update returns the number of rows changed; it marks schedule 2 as
                // acknowledged.
                Assert.Equal(1, dao.UpdateOperationSchedule("update OperationSchedule m set m.AckIndicator = 1 where m.ScheduleId = 2"));
            }
            // A fresh session reads the acknowledgement from the database.
            using (ISession session = Db.Open())
            {
                OperationScheduleDAO dao = new OperationScheduleDAO(session);
                IHDOperationResultStatusInfoList list = new IHDOperationResultStatusInfoList();
                Assert.Equal(2, dao.GetOperationScheduleResultStatusList("from OperationSchedule m where m.PatientId = 'P1' order by m.ScheduleId", ref list));
                // The updated schedule 2 now reports COMPLETE, and the schedule id is read into
                // nOperID.
                Assert.Equal("P1|1|2|IHD_OPERATION_RESULT_COMPLETE", string.Join("|", list[1].strPatientID, list[1].nVisitID, list[1].nOperID, list[1].eOperationResultStatus));
                // Removing schedule 1 leaves only schedule 2, whose surgeon the last check reads.
                Assert.Equal(1, dao.DeleteOperationSchedule("from OperationSchedule m where m.ScheduleId = 1"));
            }
            Assert.Equal("李刀", Scalar("select SURGEON from OPERATION_SCHEDULE"));
        }

        [Fact]
        public void IHDOperationApplyDAO_reads_one_schedule_of_the_operating_dept()
        {
            Db.Exec("delete from OPERATION_SCHEDULE",
                "insert into OPERATION_SCHEDULE (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATING_ROOM, OPERATING_ROOM_NO, SEQUENCE, SURGEON, SCHEDULED_DATE_TIME) values ('P1', 1, 2, 'R1', '3', 2, '李刀', " + At(Day) + ")");
            using (ISession session = Db.Open())
            {
                IHDOperationApplyDAO dao = new IHDOperationApplyDAO(session);
                IHDOperationApply apply = new IHDOperationApply();
                // Room, room number, sequence, surgeon and time are copied onto the apply object,
                // and the call returns 1.
                Assert.Equal(1, dao.GetOperationSchedule("from OperationSchedule m where m.PatientId = 'P1' and m.VisitId = 1 and m.ScheduleId = 2", ref apply));
                Assert.Equal("P1|1|2|R1|3|2|李刀", string.Join("|", apply.strPatientID, apply.nVisitID, apply.nScheduleID, apply.strOperatingRoom, apply.strOperatingRoomNo, apply.nSequence, apply.strSurgeon));
                Assert.Equal(Day, apply.dtScheduleDateTime);
                // No matching schedule gives 0.
                Assert.Equal(0, dao.GetOperationSchedule("from OperationSchedule m where m.ScheduleId = 9", ref apply));
            }
        }

        [Fact]
        public void IHDPatOperationInfoSummaryListDAO_lists_schedules_with_or_without_names()
        {
            Db.Exec("delete from OPERATION_SCHEDULE", "delete from SCHEDULED_OPERATION_NAME",
                "insert into OPERATION_SCHEDULE (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATING_ROOM, SCHEDULED_DATE_TIME) values ('P1', 1, 2, 'R1', " + At(Day) + ")",
                "insert into OPERATION_SCHEDULE (PATIENT_ID, VISIT_ID, SCHEDULE_ID) values ('P1', 1, 3)",
                "insert into SCHEDULED_OPERATION_NAME (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATION_NO, OPERATION, OPERATION_SCALE) values ('P1', 1, 2, 1, '阑尾切除', '2')");
            using (ISession session = Db.Open())
            {
                IHDPatOperationInfoSummaryListDAO dao = new IHDPatOperationInfoSummaryListDAO(session);
                IHDPatOperationInfoSummaryList list = new IHDPatOperationInfoSummaryList();
                // The (+) marks make the name table optional, so schedule 3, which has no names,
                // still gives a row.
                Assert.Equal(2, dao.GetPatOperInfoSummary("select s.PATIENT_ID, s.VISIT_ID, s.SCHEDULE_ID, s.SCHEDULED_DATE_TIME, s.OPERATING_ROOM, n.OPERATION from OPERATION_SCHEDULE s, SCHEDULED_OPERATION_NAME n "
                    + "where n.PATIENT_ID(+) = s.PATIENT_ID and n.VISIT_ID(+) = s.VISIT_ID and n.SCHEDULE_ID(+) = s.SCHEDULE_ID and s.PATIENT_ID = 'P1' order by s.SCHEDULE_ID", ref list));
                // Each positional column maps to one summary field, with the name taken from the
                // outer-joined table.
                Assert.Equal("P1|1|2|R1|阑尾切除", string.Join("|", list[0].strPatientID, list[0].nVisitID, list[0].nScheduleID, list[0].strOperatingRoom, list[0].strOperation));
                Assert.Equal(Day, list[0].dtScheduleDateTime);
                // The schedule without names keeps its row with a null operation.
                Assert.Null(list[1].strOperation);
            }
        }

        [Fact]
        public void FZOperationApplyDAO_loads_the_applications_that_meet_every_criterion()
        {
            Db.Exec("delete from OPERATION_APPLY",
                "insert into OPERATION_APPLY (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATING_DEPT) values ('P1', 1, 1, 'D1')",
                "insert into OPERATION_APPLY (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATING_DEPT) values ('P1', 1, 2, 'D2')",
                "insert into OPERATION_APPLY (PATIENT_ID, VISIT_ID, SCHEDULE_ID, OPERATING_DEPT) values ('P2', 1, 3, 'D1')");
            using (ISession session = Db.Open())
            {
                // The dictionary keys are property paths, including the nested Id.PatientId. Only
                // the row that meets both P1 and D1 is loaded: schedule 2 fails on the dept and
                // P2's row on the patient.
                IList<OperationApply> list = new FZOperationApplyDAO<OperationApply>(session).Load(new Dictionary<string, object> { { "Id.PatientId", "P1" }, { "OperatingDept", "D1" } });
                // The ScheduleId property is compared as a decimal.
                Assert.Equal(1m, list.Single().Id.ScheduleId);
            }
        }
    }
}
