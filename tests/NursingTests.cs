/*
 * Integration tests that run the nursing rules and DAO classes against a live database through
 * NHibernate sessions from Db.Open. Each test first clears its tables and seeds rows with raw SQL
 * through Db.Exec. It then wraps a DAO bound to the session in a Rules object and attaches the
 * matching Validate object with SetValidate before any rules call. Assertions check each call's
 * integer return, usually 1, and then re-read the tables with Count or Scalar, sometimes after the
 * session is disposed. Some tests open a fresh session per step, so each step must see what the
 * previous session wrote.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataDeal.IHDCareTreat;
using DataDeal.IHDNurseTreat;
using DataDeal.LANNEVELCareTreat;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using Xunit;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    /// <summary>
    /// Tests share tables such as ORDERS, PATS_IN_HOSPITAL and VITAL_SIGNS_REC, so every test
    /// deletes the rows it relies on before seeding its own instead of trusting the state left by
    /// another test.
    /// </summary>
    public class NursingTests
    {
        /// <summary>
        /// Anchor day for all record times; the literal timestamps written into the raw SQL below
        /// are chosen to fall on this day, on the day after, or before it, so date-range assertions
        /// depend on them staying in step.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 3, 1);

        [Fact]
        public void CriticalNurserecordSheetRules_inserts_searches_and_deletes()
        {
            // Row 900 belongs to patient P2 and must survive the test: the final count of 2 is
            // this row plus the l2 row, after l1 is deleted.
            Db.Exec("delete from CRITICAL_NURSERECORD_SHEET",
                "insert into CRITICAL_NURSERECORD_SHEET (SERIAL_NO, PATIENT_ID, VISIT_ID, RECORD_TIME) values (900, 'P2', 1, '2026-03-01 09:00:00')");
            using (ISession session = Db.Open())
            {
                CriticalNurserecordSheetRules rules = new CriticalNurserecordSheetRules(new CriticalNurserecordSheetDAO(session));
                rules.SetValidate(new CriticalNurserecordSheetValidate());
                long l1 = 0, l2 = 0;
                // The serial comes back through the ref argument; a second fetch must give a
                // larger value, so l1 and l2 can be used as distinct keys.
                Assert.Equal(1, rules.FetchNewCriticalNurseSheetID(ref l1));
                rules.FetchNewCriticalNurseSheetID(ref l2);
                Assert.True(l2 > l1);
                Assert.Equal(1, rules.InsertCriticalNurseRecordSheet(new IHDCriticalNurseRecord { lSerialNo = l1, strPatientID = "P1", nVisitID = 1, dtRecordTime = Day.AddHours(8), dTemperature = 37.5, chStatus = '1', nOrderNO = 3 }));
                // This record is stamped exactly at the end of the search range and is not
                // returned below, so for this search the end bound Day.AddDays(1) does not take in
                // a row lying on it.
                rules.InsertCriticalNurseRecordSheet(new IHDCriticalNurseRecord { lSerialNo = l2, strPatientID = "P1", nVisitID = 1, dtRecordTime = Day.AddDays(1) });
                IHDCriticalNurseRecordSheetList list = new IHDCriticalNurseRecordSheetList();
                // The query covers Day to Day.AddDays(1) for P1 visit 1, so only the 08:00 record
                // qualifies and the result count is 1.
                Assert.Equal(1, rules.SearchCriticalNurseRecordSheet(new IHDCriticalNurseRecordSheetQry { strPatientID = "P1", nVisitID = 1, dtStartTime = Day, dtEndTime = Day.AddDays(1) }, ref list));
                Assert.Equal(l1, list[0].lSerialNo);
                // Temperature, status and order number are read back to check that those columns
                // round-trip through insert and search.
                Assert.Equal(37.5, list[0].dTemperature);
                Assert.Equal('1', list[0].chStatus);
                Assert.Equal(3, list[0].nOrderNO);
                // Deleting by serial removes only l1; the seeded row 900 and the l2 row stay.
                Assert.Equal(1, rules.DeleteCriticalNurseRecordSheet(l1));
            }
            Assert.Equal(2, Count("CRITICAL_NURSERECORD_SHEET"));
        }

        [Fact]
        public void CriticaltendPlanTemplateRules_stores_the_share_level_code_and_deletes()
        {
            Db.Exec("delete from CRITICALTEND_PLAN_TEMPLATE");
            using (ISession session = Db.Open())
            {
                CriticaltendPlanTemplateRules rules = new CriticaltendPlanTemplateRules(new CriticaltendPlanTemplateDAO(session));
                rules.SetValidate(new CriticaltendPlanTemplateValidate());
                int n = 0;
                Assert.Equal(1, rules.FetchCriticalTendPlanTemplateID(ref n));
                // The share-level enum is stored as a string code: 科室 is written to SHARE_LEVEL as
                // "3", which the next assertion reads back with raw SQL.
                Assert.Equal(1, rules.InsertCriticalTendPlanTemplate(new IHDCriticalTendPlanTemplate { nSerialNo = n, eShareLevel = IHDEnumShareLevel.科室, strSectionName = "S", strTemplateName = "T", strWardCode = "W1", dtCreateTime = Day }));
                Assert.Equal("3", Scalar("select SHARE_LEVEL from CRITICALTEND_PLAN_TEMPLATE where SERIAL_NO = " + n));
                Assert.Equal(1, rules.DeleteCriticalTendPlanTemplate(n));
            }
            // After deleting the one inserted template the table is empty again, since the test
            // cleared it at the start.
            Assert.Equal(0, Count("CRITICALTEND_PLAN_TEMPLATE"));
        }

        /// <summary>
        /// Builds the rules object over a DAO bound to the given session and attaches its
        /// validator; the update test calls it once per session.
        /// </summary>
        private static IllpatientNurserecordPlanRules IllPlan(ISession session)
        {
            IllpatientNurserecordPlanRules rules = new IllpatientNurserecordPlanRules(new IllpatientNurserecordPlanDAO(session));
            rules.SetValidate(new IllpatientNurserecordPlanValidate());
            return rules;
        }

        [Fact]
        public void IHDCriticalTendPlanTemplateListRules_finds_templates_by_share_level_with_the_ward_name()
        {
            // Seed: templates 1 and 2 differ only by creator, 3 is ward W1 at share level "2" with
            // text, 4 is ward W9 (no DEPT_DICT row) at level "3", 5 is level "3" but section T.
            // DEPT_DICT names ward W1 only.
            Db.Exec("delete from CRITICALTEND_PLAN_TEMPLATE", "delete from DEPT_DICT", "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('W1', '一病区')",
                "insert into CRITICALTEND_PLAN_TEMPLATE (SERIAL_NO, CREATOR_NAME, SECTION_NAME, SHARE_LEVEL) values (1, 'A', 'S', '1')",
                "insert into CRITICALTEND_PLAN_TEMPLATE (SERIAL_NO, CREATOR_NAME, SECTION_NAME, SHARE_LEVEL) values (2, 'B', 'S', '1')",
                "insert into CRITICALTEND_PLAN_TEMPLATE (SERIAL_NO, WARD_CODE, SECTION_NAME, SHARE_LEVEL, TEMPLATE_TEXT) values (3, 'W1', 'S', '2', 'X')",
                "insert into CRITICALTEND_PLAN_TEMPLATE (SERIAL_NO, WARD_CODE, SECTION_NAME, SHARE_LEVEL) values (4, 'W9', 'S', '3')",
                "insert into CRITICALTEND_PLAN_TEMPLATE (SERIAL_NO, WARD_CODE, SECTION_NAME, SHARE_LEVEL) values (5, 'W1', 'T', '3')");
            using (ISession session = Db.Open())
            {
                IHDCriticalTendPlanTemplateListRules rules = new IHDCriticalTendPlanTemplateListRules(new IHDCriticalTendPlanTemplateListDAO(session));
                rules.SetValidate(new IHDCriticalTendPlanTemplateListValidate());
                IHDCriticalTendPlanTemplateList list = new IHDCriticalTendPlanTemplateList();
                // Personal-level query for creator A in section S matches template 1 only;
                // template 2 has the same level and section but creator B.
                Assert.Equal(1, rules.GetCriticalTendPlanTemplate(new IHDCriticalTendPlanTemplateQry { eShareLevel = IHDEnumShareLevel.个人, strCreatorName = "A", strSectionName = "S" }, ref list));
                Assert.Equal(1, list[0].nSerialNo);
                // Ward-level query for W1 finds template 3, and its ward name is filled from
                // DEPT_DICT, so the template rows are joined to the department names by ward code.
                Assert.Equal(1, rules.GetCriticalTendPlanTemplate(new IHDCriticalTendPlanTemplateQry { eShareLevel = IHDEnumShareLevel.病区, strWardCode = "W1", strSectionName = "S" }, ref list));
                Assert.Equal("一病区|X", list[0].strWardName + "|" + list[0].strTemplateText);
                Assert.Equal(IHDEnumShareLevel.病区, list[0].eShareLevel);
                // Department-level query for section S matches template 4 but not 5, which is in
                // section T; the ward name is null because W9 has no DEPT_DICT row, so that join
                // does not drop the template.
                Assert.Equal(1, rules.GetCriticalTendPlanTemplate(new IHDCriticalTendPlanTemplateQry { eShareLevel = IHDEnumShareLevel.科室, strSectionName = "S" }, ref list));
                Assert.Equal(4, list[0].nSerialNo);
                Assert.Null(list[0].strWardName);
            }
        }

        [Fact]
        public void IllpatientNurserecordPlanRules_inserts_updates_searches_and_deletes()
        {
            Db.Exec("delete from ILLPATIENT_NURSERECORD_PLAN");
            // l and plan are declared outside the sessions so the same object can be updated in
            // the second session and searched in the third.
            long l = 0;
            IHDIllPatientNurseRecordPlan plan;
            using (ISession session = Db.Open())
            {
                IllpatientNurserecordPlanRules rules = IllPlan(session);
                Assert.Equal(1, rules.FetchNewIllPatientNurseRecordPlanID(ref l));
                plan = new IHDIllPatientNurseRecordPlan { lSerialNo = l, strPatientId = "P1", nVisitId = 1, dtRecordTime = Day.AddHours(8), strCareDiagnose = "D1", chStatus = '0' };
                Assert.Equal(1, rules.InsertIllPatientNurseRecordPlan(plan));
                // A second plan for patient P2 at l + 1000 avoids a key clash with l and must be
                // left untouched by the P1 search and delete.
                rules.InsertIllPatientNurseRecordPlan(new IHDIllPatientNurseRecordPlan { lSerialNo = l + 1000, strPatientId = "P2", nVisitId = 1, dtRecordTime = Day.AddHours(8) });
            }
            using (ISession session = Db.Open())
            {
                IllpatientNurserecordPlanRules rules = IllPlan(session);
                // The plan is changed on the object built in the first session; the update in this
                // new session must write the diagnosis and the print indicator.
                plan.strCareDiagnose = "D2";
                plan.nPrintIndicator = 1;
                Assert.Equal(1, rules.UpdateIllPatientNurseRecordPlan(plan));
            }
            using (ISession session = Db.Open())
            {
                IllpatientNurserecordPlanRules rules = IllPlan(session);
                IHDIllPatientNurseRecordPlanList list = new IHDIllPatientNurseRecordPlanList();
                Assert.Equal(1, rules.SearchIllPatientNurseRecordPlan(new IHDIllPatientNurseRecordPlanQry { strPatientId = "P1", nVisitId = 1, dtStartTime = Day, dtEndTime = Day.AddDays(1) }, ref list));
                Assert.Equal("D2", list[0].strCareDiagnose);
                Assert.Equal(1, list[0].nPrintIndicator);
                // Status '0' was set at insert and not touched by the update, so it must still
                // read back unchanged.
                Assert.Equal('0', list[0].chStatus);
                Assert.Equal(1, rules.DeleteIllPatientNurseRecordPlan(list[0].lSerialNo.Value));
            }
            // Only P2's plan remains after the P1 plan is deleted.
            Assert.Equal(1, Count("ILLPATIENT_NURSERECORD_PLAN"));
        }

        [Fact]
        public void NormalNurserecordSummaryRules_inserts_and_deletes_one_visit()
        {
            // Pre-existing summary for P1 visit 2 checks that the delete below is scoped to the
            // visit, not to the whole patient.
            Db.Exec("delete from NORMAL_NURSERECORD_SUMMARY",
                "insert into NORMAL_NURSERECORD_SUMMARY (PATIENT_ID, VISIT_ID) values ('P1', 2)");
            using (ISession session = Db.Open())
            {
                NormalNurserecordSummaryRules rules = new NormalNurserecordSummaryRules(new NormalNurserecordSummaryDAO(session));
                rules.SetValidate(new NormalNurserecordSummaryValidate());
                // Property names differ from the columns: strCultrueLevel is stored in
                // CULTURE_LEVEL and strExcretionDefecationDescription in
                // EXCRETION_DEFECATION_DESCP, as the concatenated read-back shows.
                Assert.Equal(1, rules.InsertNormalNurseRecordSummary(new IHDNormalNurseRecord { strPatientId = "P1", nVisitId = 1, strPulse = "80", strCultrueLevel = "大学", strExcretionDefecationDescription = "正常", nPrintIndicator = 1 }));
                Assert.Equal("大学|正常", Scalar("select CULTURE_LEVEL || '|' || EXCRETION_DEFECATION_DESCP from NORMAL_NURSERECORD_SUMMARY where VISIT_ID = 1"));
                // Delete by patient and visit removes only visit 1, leaving the seeded visit 2
                // row.
                Assert.Equal(1, rules.DeleteNormalNurseRecord("P1", 1));
            }
            Assert.Equal(1, Count("NORMAL_NURSERECORD_SUMMARY", "PATIENT_ID = 'P1' and VISIT_ID = 2"));
            Assert.Equal(1, Count("NORMAL_NURSERECORD_SUMMARY"));
        }

        [Fact]
        public void NurseRecordTemplateRules_inserts_lists_by_dept_and_level_and_deletes()
        {
            // Seeded template for dept D1 at share level 2 with serial -1 must not appear in the
            // level-1 list and must remain after the delete.
            Db.Exec("delete from NURSE_RECORD_TEMPLATE",
                "insert into NURSE_RECORD_TEMPLATE (SERIAL_NO, CREATE_DEPT, SHARE_LEVEL) values (-1, 'D1', 2)");
            using (ISession session = Db.Open())
            {
                NurseRecordTemplateRules rules = new NurseRecordTemplateRules(new NurseRecordTemplateDAO(session));
                rules.SetValidate(new NurseRecordTemplateValidate());
                long l = 0;
                Assert.Equal(1, rules.FetchNurseRecordTemplateSerialNo(ref l));
                Assert.Equal(1, rules.InsertNurseRecordTemplate(new IHDNurseRecordTemplate { lSeiralNo = l, strCreateDept = "D1", nShareLever = 1, strTemplateName = "入院评估", strTemplateValue = "<xml/>", dtCreateTime = Day }));
                IHDNurseRecordTemplateList list = new IHDNurseRecordTemplateList();
                // Listing for dept D1 and share level 1 returns one template, so both the
                // department and the level filter rows.
                Assert.Equal(1, rules.GetNurseRecordTemplateList("D1", 1, ref list));
                Assert.Equal(l, list[0].lSeiralNo);
                Assert.Equal("入院评估", list[0].strTemplateName);
                // Create time must round-trip exactly to Day.
                Assert.Equal(Day, list[0].dtCreateTime);
                Assert.Equal(1, rules.DeleteNurseRecordTemplate(l));
            }
            Assert.Equal(1, Count("NURSE_RECORD_TEMPLATE"));
        }

        [Fact]
        public void NurserecordImagesheetRules_saves_and_deletes_the_pages_asked_for()
        {
            Db.Exec("delete from NURSERECORD_IMAGESHEET");
            using (ISession session = Db.Open())
            {
                NurserecordImagesheetRules rules = new NurserecordImagesheetRules(new NurserecordImagesheetDAO(session));
                rules.SetValidate(new NurserecordImagesheetValidate());
                int nSerial = 1;
                // Initializers run in order, so nSerialNo reads nSerial before nPageNo = nSerial++
                // increments it; serial and page are both 1, 2, 3 across the three saves, typed
                // Normal, Normal, Special.
                foreach (IHDEnumImageSheetClass eType in new[] { IHDEnumImageSheetClass.Normal, IHDEnumImageSheetClass.Normal, IHDEnumImageSheetClass.Special })
                    Assert.Equal(1, rules.SaveNurseRecordImageSheet(new IHDNurseRecordImageSheet { strPatientId = "P1", nVisitId = 1, nSerialNo = nSerial, eNurseRecordType = eType, dtDate = Day, nPageNo = nSerial++, nStartPageNo = 1, strDescription = "D" }));
                // The delete query names patient, visit, Normal type, date and start page, plus an
                // explicit list of pages; only page 2 is listed.
                IHDNurseRecordImageSheetQry qry = new IHDNurseRecordImageSheetQry { strPatientId = "P1", nVisitId = 1, eNurseRecordType = IHDEnumImageSheetClass.Normal, dtDate = Day, nStartPageNo = 1 };
                qry.lstPageNo.Add(2);
                // Only the Normal page 2 row goes: the Normal page 1 and Special page 3 rows stay,
                // giving the final counts of 0 and 2.
                Assert.Equal(1, rules.DeleteNurseImageSheet(qry));
            }
            Assert.Equal(0, Count("NURSERECORD_IMAGESHEET", "PAGE_NO = 2"));
            Assert.Equal(2, Count("NURSERECORD_IMAGESHEET"));
        }

        [Fact]
        public void SpecialNurserecordRules_inserts_searches_flags_and_deletes_records()
        {
            Db.Exec("delete from SPECIAL_NURSERECORD");
            using (ISession session = Db.Open())
            {
                SpecialNurserecordRules rules = Special(session);
                long l = 0;
                Assert.Equal(1, rules.FetchNewSpecialNurseSheetID(ref l));
                // The patient id contains a single quote, so the insert, the search and the row
                // counts below only pass if that value round-trips unchanged.
                Assert.Equal(1, rules.InsertSpecialNurseRecord(new IHDSpecialNurseRecord { lSerialNo = l, strPatientId = "P'1", nVisitId = 1, dtRecordTime = Day.AddHours(8), dUrine = 300, strSAO2 = "98", chStatus = '1' }));
                // Record dated the day before Day lies outside the search range and is the one
                // deleted later, by serial l + 1000.
                rules.InsertSpecialNurseRecord(new IHDSpecialNurseRecord { lSerialNo = l + 1000, strPatientId = "P'1", nVisitId = 1, dtRecordTime = Day.AddDays(-1) });
                IHDSpecialNurseRecordList list = new IHDSpecialNurseRecordList();
                // Search range Day to Day.AddDays(1) keeps the 08:00 record and drops the previous
                // day's one.
                Assert.Equal(1, rules.SearchSpecialNurseRecord(new IHDSpecialNurseRecordQry { strPatientID = "P'1", nVisitId = 1, dtStartTime = Day, dtEndTime = Day.AddDays(1) }, ref list));
                Assert.Equal(300, list[0].dUrine);
                Assert.Equal("98", list[0].strSAO2);
                // Sets PRINT_FLAG to 1 on record l; the final count checks the flag reached the
                // table.
                Assert.Equal(1, rules.UpdatePrintFlag(l, 1));
                Assert.Equal(1, rules.DeleteSpecialNurseRecordSheet(l + 1000));
            }
            Assert.Equal(1, Count("SPECIAL_NURSERECORD", "PRINT_FLAG = 1"));
            Assert.Equal(1, Count("SPECIAL_NURSERECORD"));
        }

        /// <summary>
        /// Same construction pattern as IllPlan: DAO bound to the session, validator attached
        /// before use.
        /// </summary>
        private static SpecialNurserecordRules Special(ISession session)
        {
            SpecialNurserecordRules rules = new SpecialNurserecordRules(new SpecialNurserecordDAO(session));
            rules.SetValidate(new SpecialNurserecordValidate());
            return rules;
        }

        /// <summary>
        /// Builds one ORDERS insert with visit 1 and sub number 1 fixed; every argument is inlined
        /// into the SQL text, text values inside single quotes.
        /// </summary>
        private static string Order(string strPatientId, int nOrderNo, string strClass, string strText, string strStatus, int nRepeat, string strStart)
        {
            return string.Format("insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ORDER_CLASS, ORDER_TEXT, ORDER_STATUS, REPEAT_INDICATOR, START_DATE_TIME) values ('{0}', 1, {1}, 1, '{2}', '{3}', '{4}', {5}, '{6}')",
                strPatientId, nOrderNo, strClass, strText, strStatus, nRepeat, strStart);
        }

        [Fact]
        public void SpecialNurserecordRules_counts_and_lists_the_ward_orders()
        {
            // strIn falls inside the Day to Day.AddDays(1) range, strBefore earlier than Day.
            const string strIn = "2026-03-01 10:00:00", strBefore = "2026-02-20 10:00:00";
            // P1 and P2 are in ward W1, P3 in W2; P3's orders check the ward filter, and the
            // strBefore and status "3" rows check the date and status rules traced below.
            Db.Exec("delete from PATS_IN_HOSPITAL", "delete from ORDERS",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, WARD_CODE) values ('P1', 'W1')", "insert into PATS_IN_HOSPITAL (PATIENT_ID, WARD_CODE) values ('P2', 'W1')", "insert into PATS_IN_HOSPITAL (PATIENT_ID, WARD_CODE) values ('P3', 'W2')",
                Order("P1", 1, "F", "拟行阑尾切除术", "2", 0, strIn), Order("P3", 1, "F", "拟行清创术", "2", 0, strIn),
                Order("P1", 2, "F", "阑尾切除术", "2", 0, strIn), Order("P1", 3, "F", "清创术", "2", 0, strIn), Order("P2", 1, "F", "胆囊切除术", "2", 0, strBefore),
                Order("P2", 2, "E", "接生", "2", 0, strIn), Order("P3", 2, "E", "接生", "2", 0, strIn), Order("P1", 9, "E", "接生", "3", 0, strIn),
                Order("P1", 4, "E", "浅静脉采血", "2", 0, strIn), Order("P2", 3, "E", "浅静脉采血", "2", 1, strBefore), Order("P1", 5, "E", "浅静脉采血", "2", 0, strBefore),
                Order("P1", 6, "E", "深静脉置管", "3", 1, strBefore), Order("P2", 4, "E", "导尿", "2", 0, strIn),
                Order("P1", 7, "Z", "转迁", "2", 0, strIn), Order("P2", 5, "E", "明日出院", "2", 0, strIn), Order("P2", 6, "E", "明日出院", "2", 0, strBefore));
            // Nullable bounds so later calls can pass null for one or both ends.
            DateTime? dtFrom = Day, dtTo = Day.AddDays(1);
            using (ISession session = Db.Open())
            {
                SpecialNurserecordRules rules = Special(session);
                int n = 0;
                // W1 has three class F orders starting in range, all P1's, and the count is 1;
                // only order 1 carries the 拟行 prefix, while P3's order with that prefix is in W2.
                Assert.Equal(1, rules.GetOrderingOperationNum("W1", dtFrom, dtTo, ref n));
                Assert.Equal(1, n);
                // n is passed by ref and overwritten: W1's in-range childbirth orders are P2's
                // with status "2" and P1's with status "3", and the result is 1.
                rules.GetChildbirthNum("W1", dtFrom, dtTo, ref n);
                Assert.Equal(1, n);
                // With both bounds null the count is 2 and with the day's bounds it is 1: P2's
                // only class F order starts before Day, so null bounds drop the date filter.
                rules.GetOperationNum("W1", null, null, ref n);
                Assert.Equal(2, n);
                rules.GetOperationNum("W1", dtFrom, dtTo, ref n);
                Assert.Equal(1, n);
                IHDOrderList lst = null;
                // The light-vein list returns P1 order 4 (one-off, in range) and P2 order 3
                // (repeat indicator 1, started before Day), but not P1 order 5 (one-off, started
                // before Day). The method fills lst when it is passed null.
                Assert.Equal(2, rules.GetLightVeinOrder("W1", dtFrom, dtTo, ref lst));
                Assert.Equal(new[] { "P1/4", "P2/3" }, lst.Select(o => o.strPatientID + "/" + o.nOrderNo).OrderBy(s => s));
                // Enum values are cast from the stored character codes, so repeat indicator '1',
                // class 'E' and status '2' come back as those enum values.
                Assert.Equal((IHDEnumOrderRepeatIndicator)'1', lst.Single(o => o.nOrderNo == 3).eRepeatIndicator);
                Assert.Equal((IHDEnumOrderClass)'E', lst[0].eOrderClass);
                Assert.Equal((IHDEnumOrderStatus)'2', lst[0].eOrderStatus);
                lst = null;
                // A null upper bound still gives the same two orders.
                Assert.Equal(2, rules.GetLightVeinOrder("W1", dtFrom, null, ref lst));
                lst = null;
                rules.GetDeepVeinOrder("W1", dtFrom, dtTo, ref lst);
                // The only deep-vein order is P1 order 6, with repeat indicator 1, status "3" and
                // a start before Day, and it is still returned.
                Assert.Equal(6, lst.Single().nOrderNo);
                lst = null;
                rules.GetCatheterOrder("W1", dtFrom, dtTo, ref lst);
                Assert.Equal("导尿", lst.Single().strOrderText);
                lst = null;
                rules.GetChangeBedOrder("W1", dtFrom, dtTo, ref lst);
                // The bed-change order is the class Z row, P1 order 7.
                Assert.Equal("转迁", lst.Single().strOrderText);
                lst = null;
                rules.GetDisadmissionTomorrowOrder("W1", dtFrom, dtTo, ref lst);
                // Of P2's two tomorrow-discharge orders, only order 5 starts in range; order 6
                // starts before Day.
                Assert.Equal(5, lst.Single().nOrderNo);
                lst = null;
                // No dates are given; W1 holds four class F orders, counting the 拟行 one, and the
                // list returns 3.
                Assert.Equal(3, rules.GetOperationOrderList("W1", ref lst));
                lst = null;
                rules.GetChildBirthOrderList("W1", ref lst);
                // Only P2's childbirth order is listed: P3 is in W2 and P1's order 9 has status
                // "3".
                Assert.Equal("P2", lst.Single().strPatientID);
            }
        }

        /// <summary>
        /// Builds the vital-signs rules over a session-bound DAO with its validator attached.
        /// </summary>
        private static VitalSignsRecRules Vital(ISession session)
        {
            VitalSignsRecRules rules = new VitalSignsRecRules(new VitalSignsRecDAO(session));
            rules.SetValidate(new VitalSignsRecValidate());
            return rules;
        }

        [Fact]
        public void VitalSignsRecRules_inserts_updates_and_deletes_records()
        {
            Db.Exec("delete from VITAL_SIGNS_REC");
            using (ISession session = Db.Open())
            {
                VitalSignsRecRules rules = Vital(session);
                // Factory for P1 visit 1 records dated Day, with the time point given in hours
                // after Day and the sign and value varying.
                Func<int, string, double, IHDVitalSignsRec> rec = (nHour, strSign, dValue) => new IHDVitalSignsRec { strPatientID = "P1", nVisitID = 1, dtRecodingDate = Day, dtTimePoint = Day.AddHours(nHour), strVitalSigns = strSign, dVitalSignsValues = dValue, strUnits = "u" };
                Assert.Equal(1, rules.InsertPatVitalSignsRec(rec(8, "体温", 37.2)));
                rules.InsertPatVitalSignsRec(rec(12, "体温", 38.5));
                rules.InsertPatVitalSignsRec(rec(8, "脉搏", 80));
                // The update is matched on patient, visit, time point and sign, so the 12:00
                // temperature changes from 38.5 to 39.5; the raw read returns the column as
                // decimal, hence 39.5m.
                Assert.Equal(1, rules.UpdatePatVitalSignsRec(rec(12, "体温", 39.5)));
                Assert.Equal(39.5m, Scalar("select VITAL_SIGNS_VALUES from VITAL_SIGNS_REC where TIME_POINT = '2026-03-01 12:00:00'"));
                // Value 0 differs from the stored 80, yet the pulse row is deleted, so the value
                // is not part of the match.
                Assert.Equal(1, rules.DeletePatVitalSignsRec(rec(8, "脉搏", 0)));
                Assert.Equal(2, Count("VITAL_SIGNS_REC"));
                // Deleting by patient, visit and the 15:00 point removes both remaining
                // temperature rows (08:00 and 12:00) while returning 1, so the return is a status,
                // not a row count.
                Assert.Equal(1, rules.DeletePatVitalSignsRec("P1", 1, Day.AddHours(15)));
            }
            Assert.Equal(0, Count("VITAL_SIGNS_REC"));
        }

        /// <summary>
        /// Seeds five positional rows: patient, visit, recording date, time point, sign, value,
        /// units, hospital id. P1 has two temperatures and a pulse on Day and a temperature on the
        /// next day; P2 has one temperature on Day.
        /// </summary>
        private static void VitalRows()
        {
            Db.Exec("delete from VITAL_SIGNS_REC",
                "insert into VITAL_SIGNS_REC values ('P1', 1, '2026-03-01', '2026-03-01 08:00:00', '体温', 37.2, '℃', null)",
                "insert into VITAL_SIGNS_REC values ('P1', 1, '2026-03-01', '2026-03-01 12:00:00', '体温', 38.5, '℃', null)",
                "insert into VITAL_SIGNS_REC values ('P1', 1, '2026-03-01', '2026-03-01 08:00:00', '脉搏', 80, '次/分', 'H1')",
                "insert into VITAL_SIGNS_REC values ('P1', 1, '2026-03-02', '2026-03-02 08:00:00', '体温', 36.8, '℃', null)",
                "insert into VITAL_SIGNS_REC values ('P2', 1, '2026-03-01', '2026-03-01 08:00:00', '体温', 37.0, '℃', null)");
        }

        [Fact]
        public void VitalSignsRecRules_lists_records_by_each_kind_of_query()
        {
            VitalRows();
            using (ISession session = Db.Open())
            {
                VitalSignsRecRules rules = Vital(session);
                IHDVitalSignsRecList list = new IHDVitalSignsRecList();
                // All four P1 rows come back, including the one recorded on the next day, so here
                // Day.AddDays(1) does not exclude that day.
                Assert.Equal(4, rules.GetPatVitalSignsRecList("P1", 1, Day, Day.AddDays(1), ref list));
                // Date Day plus sign 体温 gives P1's 37.2 and 38.5, and the next assertion expects
                // them in that order.
                Assert.Equal(2, rules.GetPatVitalSignsRecList(new IHDVitalSignsQry { strPatientID = "P1", nVisitID = 1, dtRecodingDate = Day, strVitalSigns = "体温" }, ref list));
                Assert.Equal(new double?[] { 37.2, 38.5 }, list.Select(r => r.dVitalSignsValues));
                // The same date span through this query type returns 3, leaving out one of P1's
                // four rows.
                Assert.Equal(3, rules.GetPatVitalSignsRecList(new IHDVitalSignsRecQry { strPatientId = "P1", dtRecordingDateFrom = Day, dtRecordingDateTo = Day.AddDays(1) }, ref list));
                IHDVitalSignQry qry = new IHDVitalSignQry { clsListPatientAndVisitId = new IHDPatientAndVisitIdList(), dtRecodingDate = Day, strListVitalSigns = new List<string> { "体温" } };
                qry.clsListPatientAndVisitId.Add(new IHDPatientAndVisitId { strPatientId = "P1", nVisitId = 1 });
                qry.clsListPatientAndVisitId.Add(new IHDPatientAndVisitId { strPatientId = "P2", nVisitId = 1 });
                // Two patients, date Day, sign 体温: P1's two temperatures plus P2's one make 3;
                // P1's pulse is excluded by the sign list.
                Assert.Equal(3, rules.GetPatVitalSignsRecList(qry, ref list));
                Assert.Equal(2, list.Count(r => r.strPatientID == "P1"));
                // P1's query date carries a 05:00 time part, yet the result includes all three of
                // P1's Day rows, so only the date part is compared; with P2's single row the total
                // is 4.
                IHDVitalSignsRecQryList lstQry = new IHDVitalSignsRecQryList { new IHDVitalSignsRecQry { strPatientId = "P1", dtRecordingDate = Day.AddHours(5) }, new IHDVitalSignsRecQry { strPatientId = "P2", dtRecordingDate = Day } };
                Assert.Equal(4, rules.GetPatVitalSignsRecList_forEHR(lstQry, ref list));
                // The pulse row shows the EHR query also fills the hospital id and units columns.
                Assert.Equal("H1", list.Single(r => r.strVitalSigns == "脉搏").strHospitalID);
                Assert.Equal("次/分", list.Single(r => r.strVitalSigns == "脉搏").strUnits);
            }
        }

        [Fact]
        public void VitalSignsRecRules_gives_the_first_and_last_time_points_and_the_temperature_range()
        {
            VitalRows();
            using (ISession session = Db.Open())
            {
                VitalSignsRecRules rules = Vital(session);
                DateTime? dt = null;
                // Latest 体温 time point for P1 visit 1 is the next day at 08:00; the Min variant
                // below gives Day at 08:00.
                Assert.Equal(1, rules.GetVitalSignTimePoint("P1", 1, "体温", ref dt));
                Assert.Equal(Day.AddDays(1).AddHours(8), dt);
                Assert.Equal(1, rules.GetMinVitalSignTimePoint("P1", 1, "体温", ref dt));
                Assert.Equal(Day.AddHours(8), dt);
                string str = null;
                // Highest value for P1 on Day is 38.5, returned as the string "38.50" with two
                // decimals; P2's 37.0 is ignored.
                Assert.Equal(1, rules.GetMaxVitalSignsValue("P1", 1, Day, Day.AddDays(1), ref str));
                Assert.Equal("38.50", str);
                // Widening the end to Day.AddDays(2) brings in the next day's 36.8, which becomes
                // the minimum "36.80".
                Assert.Equal(1, rules.GetMinVitalSignsValue("P1", 1, Day, Day.AddDays(2), ref str));
                Assert.Equal("36.80", str);
            }
        }

        /// <summary>
        /// Builds the care-report rules over a session-bound DAO with its validator attached.
        /// </summary>
        private static CareReportRules CareReport(ISession session)
        {
            CareReportRules rules = new CareReportRules(new CareReportDAO(session));
            rules.SetValidate(new CareReportValidate());
            return rules;
        }

        [Fact]
        public void CareReportRules_inserts_updates_searches_and_gives_the_max_item_no()
        {
            // P2's item 7 must not affect P1's maximum item number.
            Db.Exec("delete from CARE_REPORT", "insert into CARE_REPORT values ('P2', 1, 7, 'A', 'X')");
            // n starts at -1 so the check that it becomes 0 proves the method wrote it.
            int n = -1;
            using (ISession session = Db.Open())
            {
                CareReportRules rules = CareReport(session);
                // With no P1 rows the maximum is reported as 0 and the call still returns 1.
                Assert.Equal(1, rules.GetMaxItemNo("P1", 1, ref n));
                Assert.Equal(0, n);
                Assert.Equal(1, rules.InsertCareReport(new LANNEVELCareReport { strPatientID = "P1", nVisitID = 1, nItemNo = 1, strDocumentType = "A", strDocumentIdentify = "D1" }));
                rules.InsertCareReport(new LANNEVELCareReport { strPatientID = "P1", nVisitID = 1, nItemNo = 2, strDocumentType = "A", strDocumentIdentify = "D2" });
            }
            using (ISession session = Db.Open())
            {
                CareReportRules rules = CareReport(session);
                // Rows are matched by patient, visit and item number; item 2's type changes from A
                // to B.
                Assert.Equal(1, rules.UpdateCareReport(new LANNEVELCareReport { strPatientID = "P1", nVisitID = 1, nItemNo = 2, strDocumentType = "B", strDocumentIdentify = "D2" }));
                rules.GetMaxItemNo("P1", 1, ref n);
                Assert.Equal(2, n);
                LANNEVELCareReportList list = new LANNEVELCareReportList();
                // After the update, only item 1 still has type A, so the search returns D1 alone.
                Assert.Equal(1, rules.SearchCareReport(new LANNEVELCareReportQry { strPatientID = "P1", nVisitID = 1, strDocumentType = "A" }, ref list));
                Assert.Equal("D1", list.Single().strDocumentIdentify);
                // A report missing item number, type and identifier is rejected by the attached
                // validator with CIHDDBInvalidParamExp.
                Assert.Throws<CIHDDBInvalidParamExp>(() => rules.InsertCareReport(new LANNEVELCareReport { strPatientID = "P1", nVisitID = 1 }));
            }
            Assert.Equal(1, Count("CARE_REPORT", "DOCUMENT_TYPE = 'B'"));
        }

        [Fact]
        public void IHDNormalNurseRecordDAO_loads_by_SQL_and_updates_and_deletes_by_HQL()
        {
            Db.Exec("delete from NORMAL_NURSERECORD_SUMMARY",
                "insert into NORMAL_NURSERECORD_SUMMARY (PATIENT_ID, VISIT_ID, PULSE) values ('P1', 1, '72')",
                "insert into NORMAL_NURSERECORD_SUMMARY (PATIENT_ID, VISIT_ID, PULSE) values ('P1', 2, '90')");
            using (ISession session = Db.Open())
            {
                IHDNormalNurseRecordDAO dao = new IHDNormalNurseRecordDAO(session);
                // Update takes HQL, naming the mapped entity and its composite-key property
                // Id.VisitId, and returns the number of rows changed.
                Assert.Equal(1, dao.Update("update NormalNurserecordSummary set Pulse = '80' where Id.VisitId = 1"));
                // Load takes raw SQL and returns rows as a list in which each row is itself a list
                // of column values in select order.
                IList rows = dao.Load("select VISIT_ID, PULSE from NORMAL_NURSERECORD_SUMMARY order by VISIT_ID");
                Assert.Equal("80", ((IList)rows[0])[1]);
                // Delete also takes HQL, removing visit 2 and leaving only visit 1.
                Assert.Equal(1, dao.Delete("delete from NormalNurserecordSummary where Id.VisitId = 2"));
            }
            Assert.Equal(1, Count("NORMAL_NURSERECORD_SUMMARY"));
        }

        [Fact]
        public void IHDNormalOrSpecialImageSheetListDAO_loads_by_SQL_and_updates_and_deletes_by_HQL()
        {
            Db.Exec("delete from NURSERECORD_IMAGESHEET",
                "insert into NURSERECORD_IMAGESHEET (PATIENT_ID, VISIT_ID, RECORD_DATE, SERIAL_NO, NURSERECORD_TYPE, PAGE_NO) values ('P1', 1, '2026-03-01', 1, 0, 1)",
                "insert into NURSERECORD_IMAGESHEET (PATIENT_ID, VISIT_ID, RECORD_DATE, SERIAL_NO, NURSERECORD_TYPE, PAGE_NO) values ('P1', 1, '2026-03-01', 2, 1, 1)");
            using (ISession session = Db.Open())
            {
                IHDNormalOrSpecialImageSheetListDAO dao = new IHDNormalOrSpecialImageSheetListDAO(session);
                // Only the type 1 row moves to page 5; the raw load returns the numeric column as
                // decimal, hence 5m.
                Assert.Equal(1, dao.Update("update NurserecordImagesheet set PageNo = 5 where Id.NurserecordType = 1"));
                IList rows = dao.Load("select SERIAL_NO, PAGE_NO from NURSERECORD_IMAGESHEET order by SERIAL_NO");
                Assert.Equal(5m, ((IList)rows[1])[1]);
                // Deleting type 0 leaves the one type 1 row.
                Assert.Equal(1, dao.Delete("delete from NurserecordImagesheet where Id.NurserecordType = 0"));
            }
            Assert.Equal(1, Count("NURSERECORD_IMAGESHEET"));
        }

        [Fact]
        public void IHDNurseMealListDAO_reads_meals_and_card_orders_by_position()
        {
            Db.Exec("delete from PATS_IN_HOSPITAL", "delete from ORDERS", "insert into PATS_IN_HOSPITAL (PATIENT_ID, WARD_CODE) values ('P1', 'W1')",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ORDER_CLASS, ORDER_TEXT, FREQUENCY, DOSAGE, START_DATE_TIME) values ('P1', 1, 3, 1, 'H', '流质', 'bid', 2.5, '2026-03-01 08:00:00')");
            using (ISession session = Db.Open())
            {
                IHDNurseMealListDAO dao = new IHDNurseMealListDAO(session);
                IHDNurseMealList lstMeal = new IHDNurseMealList();
                // Columns are mapped by their select position, not by name: order text, order
                // number into nBedNo, patient id into strName, order class into eNursingClass and
                // ward code into strBedLabel.
                Assert.Equal(1, dao.GetAllPatientMeal("select m.OrderText, m.Id.OrderNo, t.PatientId, m.OrderClass, t.WardCode from PatsInHospital t, Orders m where t.PatientId = m.Id.PatientId", ref lstMeal));
                Assert.Equal("流质|3|P1|W1", string.Join("|", lstMeal[0].strOrderText, lstMeal[0].nBedNo, lstMeal[0].strName, lstMeal[0].strBedLabel));
                Assert.Equal((IHDEnumNursingClass)'H', lstMeal[0].eNursingClass);
                IHDCardOrderList lstCard = new IHDCardOrderList();
                // The thirteen selected columns are also read by position, giving dosage, start
                // time, order number as nBedNo and order class.
                Assert.Equal(1, dao.GetCardOrderText("select t.WardCode, m.OrderText, m.FreqDetail, m.Frequency, m.Dosage, m.DosageUnits, m.Administration, m.PerformSchedule, m.Id.PatientId, m.StartDateTime, m.StopDateTime, m.Id.OrderNo, m.OrderClass from PatsInHospital t, Orders m where t.PatientId = m.Id.PatientId", ref lstCard));
                Assert.Equal(2.5, lstCard[0].dDosage);
                Assert.Equal(Day.AddHours(8), lstCard[0].dtStartDateTime);
                Assert.Equal(3, lstCard[0].nBedNo);
                Assert.Equal((IHDEnumOrderClass)'H', lstCard[0].eOrderClass);
            }
        }

        [Fact]
        public void NormalNurserecordSheetDAO_saves_merges_loads_updates_and_deletes()
        {
            Db.Exec("delete from NORMAL_NURSERECORD_SHEET");
            using (ISession session = Db.Open())
            {
                NormalNurserecordSheetDAO dao = new NormalNurserecordSheetDAO(session);
                // Save and Merge each persist a new row, so Load sees two.
                dao.Save(new NormalNurserecordSheet { SerialNo = 1 });
                dao.Merge(new NormalNurserecordSheet { SerialNo = 2 });
                Assert.Equal(2, dao.Load<NormalNurserecordSheet>("from NormalNurserecordSheet").Count);
                // The HQL update renames serial 2 to 3.
                Assert.Equal(1, dao.Update("update NormalNurserecordSheet set SerialNo = 3 where SerialNo = 2"));
                // Delete here is given a "from" HQL without a delete keyword and removes serial 1.
                Assert.Equal(1, dao.Delete("from NormalNurserecordSheet where SerialNo = 1"));
                // The remaining row is the renamed serial 3, so the SQL maximum compares equal to
                // 3.0.
                Assert.Equal(3.0, dao.UniqueData("select max(SERIAL_NO) from NORMAL_NURSERECORD_SHEET"));
            }
        }

        [Fact]
        public void NursingOrderDictDAO_saves_merges_loads_updates_and_deletes()
        {
            Db.Exec("delete from NURSING_ORDER_DICT");
            using (ISession session = Db.Open())
            {
                NursingOrderDictDAO dao = new NursingOrderDictDAO(session);
                // Same save, merge, update and delete sequence as the sheet DAO test, on the
                // nursing order dictionary table.
                dao.Save(new NursingOrderDict { SerialNo = 1 });
                dao.Merge(new NursingOrderDict { SerialNo = 2 });
                Assert.Equal(2, dao.Load<NursingOrderDict>("from NursingOrderDict").Count);
                Assert.Equal(1, dao.Update("update NursingOrderDict set SerialNo = 3 where SerialNo = 2"));
                Assert.Equal(1, dao.Delete("from NursingOrderDict where SerialNo = 1"));
                // After serial 2 becomes 3 and serial 1 is deleted, the maximum serial is 3.
                Assert.Equal(3.0, dao.UniqueData("select max(SERIAL_NO) from NURSING_ORDER_DICT"));
            }
        }
    }
}
