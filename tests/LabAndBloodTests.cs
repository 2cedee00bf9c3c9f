/*
 * Integration tests for the blood and lab rule and DAO classes, run against a live database. Each
 * test first clears and seeds its tables with raw SQL through Db.Exec. It then opens an NHibernate
 * session with Db.Open and builds a rules object over a DAO bound to that session, with its
 * validator attached. It calls the rules and checks two things: the int counts they return with
 * the values handed back through ref parameters, and the rows read straight from the database with
 * Db.Scalar. Several tables are shared between tests, so every test deletes its rows before
 * seeding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataDeal.IHDBloodTreat;
using DataDeal.IHDCheckDeal;
using DataDeal.LANNEVELBloodTreat;
using DataDeal.LANNEVELCheckDeal;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using Xunit;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    public class LabAndBloodTests
    {
        [Fact]
        public void ApplyCheckItemRules_inserts_merges_updates_lists_and_deletes_the_tests_of_an_apply()
        {
            // One A1 row for P1 is seeded first, so after one insert and one merge P1 has exactly
            // three rows.
            Db.Exec("delete from APPLY_CHECK_ITEM",
                "insert into APPLY_CHECK_ITEM (APPLY_NUM, CHECK_NAME, CHECK_RESULT, PATIENT_ID) values ('A1', 'HBsAg', '阴性', 'P1')");
            using (ISession s = Db.Open())
            {
                ApplyCheckItemRules rules = new ApplyCheckItemRules(new ApplyCheckItemDAO(s));
                // The validator is attached before any rules call is made.
                rules.SetValidate(new ApplyCheckItemValidate());
                Assert.Equal(1, rules.InsertPatBloodTest(new IHDPatBloodTest { strApplyNum = "A1", strCheckName = "HCV", strCheckResult = "阴性", strPatientID = "P1" }));
                // A2 has no row yet, so the merge adds one: seeded A1, inserted A1 and merged A2
                // make three rows.
                Assert.Equal(1, rules.MergePatBloodTest(new IHDPatBloodTest { strApplyNum = "A2", strCheckName = "HIV", strPatientID = "P1" }));
                // The row to change is found by apply number and check name, so only the seeded
                // HBsAg row gets the new result checked below.
                Assert.Equal(1, rules.UpdatePatBloodTest(new IHDPatBloodTest { strApplyNum = "A1", strCheckName = "HBsAg", strCheckResult = "阳性", strPatientID = "P1" }));
                IHDPatBloodTestList lst = null;
                Assert.Equal(3, rules.GetPatBloodTestAllList(new IHDBloodTestQry { strPatientID = "P1" }, ref lst));
                // The merged A2 is expected ahead of both A1 rows, so the list is not returned in
                // insertion order.
                Assert.Equal(new[] { "A2", "A1", "A1" }, lst.Select(t => t.strApplyNum));
                Assert.Equal("阳性", lst.Single(t => t.strCheckName == "HBsAg").strCheckResult);
                // A query with no patient ID must throw exactly System.Exception; Assert.Throws
                // does not accept a derived exception type.
                Assert.Throws<Exception>(() => rules.GetPatBloodTestAllList(new IHDBloodTestQry(), ref lst));
                // Deleting by apply number removes both A1 rows at once, the seeded HBsAg and the
                // inserted HCV, hence 2.
                Assert.Equal(2, rules.DeletePatBloodTest("A1"));
            }
            // Read through Db.Scalar rather than the session, this expects only the merged A2 row
            // to remain.
            Assert.Equal("A2|HIV", Scalar("select APPLY_NUM || '|' || CHECK_NAME from APPLY_CHECK_ITEM"));
        }

        [Fact]
        public void BloodApplyRules_numbers_inserts_reads_updates_and_lists_blood_applies()
        {
            // B0 is an older apply for P1, dated February, so the patient list below has two
            // entries.
            Db.Exec("delete from BLOOD_APPLY",
                "insert into BLOOD_APPLY (APPLY_NUM, PATIENT_ID, PAT_NAME, APPLY_DATE, DOCTOR, PAT_BLOOD_GROUP, PRICE) values ('B0', 'P1', '张三', '2026-02-01 08:00:00', '王医生', 'A', '100')");
            string strNum = null, strNext = null;
            using (ISession s = Db.Open())
            {
                BloodApplyRules rules = new BloodApplyRules(new BloodApplyDAO(s));
                rules.SetValidate(new BloodApplyValidate());
                // Returns 1 and hands the number back through ref; the step check below needs it
                // to parse as a long.
                Assert.Equal(1, rules.FetchNewBloodApplyNum(ref strNum));
                rules.FetchNewBloodApplyNum(ref strNext);
                // Two fetches in a row must give consecutive numbers.
                Assert.Equal(long.Parse(strNum) + 1, long.Parse(strNext));
                // RH is a bool, HCT a fraction and platelets an int; the read-back below must
                // return the same values, including the request time.
                Assert.Equal(1, rules.InsertPatBloodApply(new IHDPatBloodApply { strApplyNum = strNum, strPatientID = "P1", strPatName = "张三",
                    bBloodTypeRH = true, dHCT = 0.42, nPlatelet = 180, dtApplyDate = new DateTime(2026, 3, 1, 9, 0, 0), strPatBloodGroup = "A", strPrice = "200" }));
                IHDPatBloodApply apply = null;
                Assert.Equal(1, rules.GetPatBloodApply(strNum, ref apply));
                Assert.Equal(new object[] { "P1", true, 0.42, 180, new DateTime(2026, 3, 1, 9, 0, 0) },
                    new object[] { apply.strPatientID, apply.bBloodTypeRH, apply.dHCT, apply.nPlatelet, apply.dtApplyDate });
                apply.bBloodTypeRH = false;
                apply.strDoctor = "李医生";
                // The read-back apply is edited and written back with RH false and a new doctor.
                Assert.Equal(1, rules.UpdatePatBloodApply(apply));
                IHDBasicPatBloodApplyList lst = null;
                // Both B0 and the new apply belong to P1, and B0 is expected first.
                Assert.Equal(2, rules.GetBasicPatBloodApply("P1", ref lst));
                Assert.Equal(new[] { "B0", strNum }, lst.Select(a => a.strApplyNum));
                // An unknown apply number gives 0 rather than an exception.
                Assert.Equal(0, rules.GetPatBloodApply("none", ref apply));
            }
            // The stored row must hold '-' for RH false, the updated doctor and HCT unchanged at
            // 0.42.
            Assert.Equal("-|李医生|0.42", Scalar("select RH || '|' || DOCTOR || '|' || HCT from BLOOD_APPLY where APPLY_NUM = '" + strNum + "'"));
        }

        [Fact]
        public void SearchListRules_joins_applies_with_their_matches_and_issued_blood()
        {
            // B1 (P1) has match M1 on blood X1, and B2 (P2) has match M2 on X2. BLOOD_REC holds
            // two units for B1: X1 has issue data and donor D1, while X3 has no BLOOD_MATCH row
            // and no issue fields. DEPT_DICT supplies the department name 0101 resolves to.
            Db.Exec("delete from BLOOD_APPLY", "delete from BLOOD_MATCH", "delete from BLOOD_REC", "delete from BLOOD_DONOR_ID", "delete from DEPT_DICT",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('0101', '内科')",
                "insert into BLOOD_APPLY (APPLY_NUM, PATIENT_ID, PAT_NAME, PAT_SEX, DEPT_CODE, FEE_TYPE, PAT_BLOOD_GROUP, RH) values ('B1', 'P1', '张三', '男', '0101', '医保', 'A', '+')",
                "insert into BLOOD_APPLY (APPLY_NUM, PATIENT_ID, DEPT_CODE) values ('B2', 'P2', '0101')",
                "insert into BLOOD_MATCH (MATCH_SHEET_NUM, BLOOD_ID, APPLY_NUM, MATCH_RESULT, MATCH_DATE, MATCH_OPERATOR) values ('M1', 'X1', 'B1', '相合', '2026-03-01 10:00:00', '赵')",
                "insert into BLOOD_MATCH (MATCH_SHEET_NUM, BLOOD_ID, APPLY_NUM) values ('M2', 'X2', 'B2')",
                "insert into BLOOD_DONOR_ID (BLOOD_DONOR_ID, BLOOD_DATE, NAME, WORK_UNIT, BIRTHDAY) values ('D1', '2026-02-01 00:00:00', '钱', '某厂', '1990-01-01 00:00:00')",
                "insert into BLOOD_REC (BLOOD_ID, APPLY_NUM, BLOOD_DONOR_ID, BLOOD_DATE, BLOOD_GROUP, RH, BLOOD_CAPACITY, BLOOD_OUT_DATE, BLOOD_OUT_NUM) values ('X1', 'B1', 'D1', '2026-02-01 00:00:00', 'A', '+', 200, '2026-03-02 08:00:00', 'O1')",
                "insert into BLOOD_REC (BLOOD_ID, APPLY_NUM, BLOOD_DONOR_ID, BLOOD_DATE) values ('X3', 'B1', 'D1', '2026-02-01 00:00:00')");
            using (ISession s = Db.Open())
            {
                SearchListRules rules = new SearchListRules(new SearchListDAO(s));
                rules.SetValidate(new SearchListValidate());
                IHDBloodMatchInfoList lstMatch = null;
                // Only B1 belongs to P1, so there is one match row, carrying its department name
                // from DEPT_DICT and the apply's RH.
                Assert.Equal(1, rules.SearchBloodMatchInfo("P1", ref lstMatch));
                IHDBloodMatchInfo m = lstMatch[0];
                Assert.Equal(new object[] { "张三", "内科", "B1", "M1", "X1", "相合", new DateTime(2026, 3, 1, 10, 0, 0), "+" },
                    new object[] { m.strPatientName, m.strDeptName, m.strApplyId, m.strMatchSheetID, m.strBloodID, m.strMatchResult, m.dtMatchDate, m.strRH });
                IHDBloodRecInfoList lstRec = null;
                // One record is expected for P1, even though BLOOD_REC holds both X1 and X3 for
                // B1; X3 is left out.
                Assert.Equal(1, rules.SearchBloodRecInfo("P1", ref lstRec));
                IHDBloodRecInfo r = lstRec[0];
                // The age is expected as the current year minus the birth year 1990, e.g. "36" in
                // 2026. With a 1 January birthday this equals the completed years on any date.
                // Capacity comes back as 200.0.
                Assert.Equal(new object[] { "男", "钱", "某厂", (DateTime.Now.Year - 1990).ToString(), "X1", 200.0, "O1", new DateTime(2026, 3, 2, 8, 0, 0) },
                    new object[] { r.strSex, r.strDonorName, r.strDonorWorkUnit, r.strAge, r.strBloodID, r.dBloodCapacity, r.strBloodOutID, r.dtBloodOutDate });
                // An empty patient ID must throw exactly System.Exception.
                Assert.Throws<Exception>(() => rules.SearchBloodRecInfo("", ref lstRec));
            }
        }

        [Fact]
        public void CustomizeSignInfoRules_reads_the_named_lab_results_of_a_visit_in_a_time_span()
        {
            // T1 is visit 1 and T2 is visit 2 of P1. T1 has '血糖' at 5.6 on 1 March and 7.0 on 1
            // April, a non-numeric '尿糖' result and a '血钾' result that is never asked for.
            Db.Exec("delete from LAB_TEST_MASTER", "delete from LAB_RESULT",
                "insert into LAB_TEST_MASTER (TEST_NO, PATIENT_ID, VISIT_ID) values ('T1', 'P1', 1)",
                "insert into LAB_TEST_MASTER (TEST_NO, PATIENT_ID, VISIT_ID) values ('T2', 'P1', 2)",
                "insert into LAB_RESULT (TEST_NO, ITEM_NO, REPORT_ITEM_NAME, RESULT, UNITS, RESULT_DATE_TIME) values ('T1', 1, '血糖', '5.6', 'mmol/L', '2026-03-01 08:00:00')",
                "insert into LAB_RESULT (TEST_NO, ITEM_NO, REPORT_ITEM_NAME, RESULT, UNITS, RESULT_DATE_TIME) values ('T1', 2, '尿糖', '阴性', null, '2026-03-01 08:00:00')",
                "insert into LAB_RESULT (TEST_NO, ITEM_NO, REPORT_ITEM_NAME, RESULT, UNITS, RESULT_DATE_TIME) values ('T1', 3, '血钾', '4.1', 'mmol/L', '2026-03-01 08:00:00')",
                "insert into LAB_RESULT (TEST_NO, ITEM_NO, REPORT_ITEM_NAME, RESULT, UNITS, RESULT_DATE_TIME) values ('T1', 4, '血糖', '7.0', 'mmol/L', '2026-04-01 08:00:00')",
                "insert into LAB_RESULT (TEST_NO, ITEM_NO, REPORT_ITEM_NAME, RESULT, UNITS, RESULT_DATE_TIME) values ('T2', 1, '血糖', '6.0', 'mmol/L', '2026-03-01 09:00:00')");
            using (ISession s = Db.Open())
            {
                // Rules, from the statically imported Db, is given the rules object and its
                // validator and returns that rules object.
                CustomizeSignInfoRules rules = Rules(new CustomizeSignInfoRules(new CustomizeSignInfoDAO(s)), new CustomizeSignInfoValidate());
                IHDVitalSignsRecList lst = new IHDVitalSignsRecList();
                List<string> names = new List<string> { "血糖", "尿糖" };
                // Visit 1, 1 to 31 March, two names: '血糖' 5.6 and '尿糖' qualify. The 7.0 falls
                // after 31 March, '血钾' is not requested and T2 is visit 2, so the count is 2.
                Assert.Equal(2, rules.GetCustomizeSignInfo("P1", 1, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), names, ref lst));
                IHDVitalSignsRec sugar = lst.Single(v => v.strVitalSigns == "血糖");
                Assert.Equal(new object[] { "P1", 1, 5.6, "mmol/L", new DateTime(2026, 3, 1, 8, 0, 0) },
                    new object[] { sugar.strPatientID, sugar.nVisitID, sugar.dVitalSignsValues, sugar.strUnits, sugar.dtTimePoint });
                // The result text '阴性' is not a number, so the value is expected to be null rather
                // than the call failing.
                Assert.Null(lst.Single(v => v.strVitalSigns == "尿糖").dVitalSignsValues);
                // A null visit spans all visits: '血糖' 5.6 from visit 1 and 6.0 from visit 2 both
                // fall in March, giving 2, while the April 7.0 stays out.
                Assert.Equal(2, rules.GetCustomizeSignInfo_forEHR("P1", null, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), new List<string> { "血糖" }, ref lst));
            }
        }

        [Fact]
        public void GetDiagnosisInterestLabItem_gives_the_items_of_the_matching_diagnoses()
        {
            // Two items hang on the description '2型糖尿病' and one on '高血压'.
            Db.Exec("delete from DIAGNOSIS_INTEREST_LAB_ITEM",
                "insert into DIAGNOSIS_INTEREST_LAB_ITEM (DIAGNOSIS_DESC, LAB_RESULT_ITEM_NAME) values ('2型糖尿病', '血糖')",
                "insert into DIAGNOSIS_INTEREST_LAB_ITEM (DIAGNOSIS_DESC, LAB_RESULT_ITEM_NAME) values ('2型糖尿病', '糖化血红蛋白')",
                "insert into DIAGNOSIS_INTEREST_LAB_ITEM (DIAGNOSIS_DESC, LAB_RESULT_ITEM_NAME) values ('高血压', '血钾')");
            using (ISession s = Db.Open())
            {
                DiagnosisInterestLabItemRules rules = Rules(new DiagnosisInterestLabItemRules(new DiagnosisInterestLabItemDAO(s)), new DiagnosisInterestLabItemValidate());
                List<string> lst = null;
                // '糖尿病' is only part of the stored description '2型糖尿病' yet matches its two items;
                // '肺炎' matches nothing, so the count is 2.
                Assert.Equal(2, rules.GetDiagnosisInterestLabItem(new List<string> { "糖尿病", "肺炎" }, ref lst));
                // The items are sorted ordinally before comparing, so the assertion does not
                // depend on the order they come back in.
                Assert.Equal(new[] { "糖化血红蛋白", "血糖" }, lst.OrderBy(x => x, StringComparer.Ordinal));
                lst = null;
                // An empty diagnosis list gives 0.
                Assert.Equal(0, rules.GetDiagnosisInterestLabItem(new List<string>(), ref lst));
            }
        }

        [Fact]
        public void GetLabTestTemplateMasterList_lists_the_templates_of_a_dept_with_or_without_its_dict_row()
        {
            // Dept 0101 has template 1, created 2 March, and template 2, created 1 March. Template
            // 3 belongs to 0199, which has no DEPT_DICT row.
            Db.Exec("delete from LAB_TEST_TEMPLATE_MASTER", "delete from DEPT_DICT",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('0101', '内科')",
                "insert into LAB_TEST_TEMPLATE_MASTER (LAB_TEST_TEMPLATE_ID, LAB_TEST_TEMPLATE_NAME, CREATE_DATE, CREATE_DEPT, CREATE_DOCTOR) values (1, '肝功', '2026-03-02 00:00:00', '0101', '王')",
                "insert into LAB_TEST_TEMPLATE_MASTER (LAB_TEST_TEMPLATE_ID, LAB_TEST_TEMPLATE_NAME, CREATE_DATE, CREATE_DEPT, CREATE_DOCTOR) values (2, '肾功', '2026-03-01 00:00:00', '0101', '李')",
                "insert into LAB_TEST_TEMPLATE_MASTER (LAB_TEST_TEMPLATE_ID, LAB_TEST_TEMPLATE_NAME, CREATE_DEPT) values (3, '血脂', '0199')");
            using (ISession s = Db.Open())
            {
                IHDLabTestTemplateMasterRules rules = Rules(new IHDLabTestTemplateMasterRules(new IHDLabTestTemplateMasterDAO(s)), new IHDLabTestTemplateMasterValidate());
                IHDLabTestTemplateMasterList lst = null;
                Assert.Equal(2, rules.GetLabTestTemplateMasterList("0101", ref lst));
                // Template 2, the earlier creation date, is expected at index 0, with its dept
                // name joined in from DEPT_DICT.
                Assert.Equal(new object[] { 2L, "肾功", "李", "0101", "内科", new DateTime(2026, 3, 1) },
                    new object[] { lst[0].lLabTestTemplateID, lst[0].strLabTestTemplateName, lst[0].strCreateDoctor, lst[0].strCreateDept, lst[0].strDeptName, lst[0].dtCreateDate });
                // Template 3 is still listed although 0199 has no dict row; only its dept name
                // comes back null.
                Assert.Equal(1, rules.GetLabTestTemplateMasterList("0199", ref lst));
                Assert.Equal("血脂", lst[0].strLabTestTemplateName);
                Assert.Null(lst[0].strDeptName);
            }
        }

        [Fact]
        public void GetItemClassByItemCode_reads_the_class_of_a_lab_item()
        {
            Db.Exec("delete from LAB_ITEM_VS_CLASS", "insert into LAB_ITEM_VS_CLASS (ITEM_CODE, ITEM_CLASS) values ('L001', '生化')");
            using (ISession s = Db.Open())
            {
                LabItemVsClassRules rules = Rules(new LabItemVsClassRules(new LabItemVsClassDAO(s)), new LabItemVsClassValidate());
                string strClass = null;
                Assert.Equal(1, rules.GetItemClassByItemCode("L001", ref strClass));
                Assert.Equal("生化", strClass);
                // A missing code returns 0 and also resets the ref value to null, though it still
                // held '生化' from the call before.
                Assert.Equal(0, rules.GetItemClassByItemCode("L999", ref strClass));
                Assert.Null(strClass);
            }
        }

        [Fact]
        public void LabReportItemDictRules_reads_an_item_and_lists_the_numeric_items_with_a_range()
        {
            // R1 has a range from 3.9 to 6.1, R2 has equal lower and upper limits, and R3 has a
            // range but RESULT_TYPE 'T'.
            Db.Exec("delete from LAB_REPORT_ITEM_DICT",
                "insert into LAB_REPORT_ITEM_DICT (ITEM_CODE, ITEM_NAME, LOWER_LIMIT, UPPER_LIMIT, MINI_INCREMENT, DEFAULT_VALUE, UNITS, NOTES, PRINT_CONTEXT) values ('R1', '血糖', 3.9, 6.1, 0.1, '5', 'mmol/L', '空腹', '血糖')",
                "insert into LAB_REPORT_ITEM_DICT (ITEM_CODE, ITEM_NAME, LOWER_LIMIT, UPPER_LIMIT) values ('R2', '定值', 1, 1)",
                "insert into LAB_REPORT_ITEM_DICT (ITEM_CODE, ITEM_NAME, LOWER_LIMIT, UPPER_LIMIT, RESULT_TYPE) values ('R3', '尿糖', 0, 1, 'T')");
            using (ISession s = Db.Open())
            {
                LabReportItemDictRules rules = Rules(new LabReportItemDictRules(new LabReportItemDictDAO(s)), new LabReportItemDictValidate());
                IHDLabReportItem item = null;
                Assert.Equal(1, rules.GetLabReportItemInfo("R1", ref item));
                // Every column of R1 is read back; RESULT_TYPE was never set, so strResultType is
                // null.
                Assert.Equal(new object[] { "血糖", 3.9, 6.1, 0.1, "5", "mmol/L", "空腹", "血糖", null },
                    new object[] { item.strItemName, item.dLowerLimit, item.dUpperLimit, item.dMiniIncrement, item.strDefaultValue, item.strUnits, item.strNotes, item.strPrintContext, item.strResultType });
                // An unknown item code gives 0.
                Assert.Equal(0, rules.GetLabReportItemInfo("R9", ref item));
                IHDLabReportItemList lst = null;
                // Only R1 is expected: R2, with equal limits, and R3, with type 'T', are both left
                // out.
                Assert.Equal(1, rules.GetReportItemList(ref lst));
                Assert.Equal("R1", lst[0].strItemCode);
            }
        }

        [Fact]
        public void LabSheetItemsRules_lists_the_items_of_a_sheet_by_id_and_by_class()
        {
            // In S1, L2 with item number 2 is inserted before L1 with number 1, so a list kept in
            // insertion order would fail below.
            Db.Exec("delete from LAB_SHEET_MASTER", "delete from LAB_SHEET_ITEMS",
                "insert into LAB_SHEET_MASTER (LAB_SHEET_ID, CLASS_NAME) values ('S1', '生化')",
                "insert into LAB_SHEET_MASTER (LAB_SHEET_ID, CLASS_NAME) values ('S2', '免疫')",
                "insert into LAB_SHEET_ITEMS (LAB_SHEET_ID, LAB_ITEM_CODE, LAB_ITEM_NO, LAB_ITEM_NAME) values ('S1', 'L2', 2, '钾')",
                "insert into LAB_SHEET_ITEMS (LAB_SHEET_ID, LAB_ITEM_CODE, LAB_ITEM_NO, LAB_ITEM_NAME) values ('S1', 'L1', 1, '钠')",
                "insert into LAB_SHEET_ITEMS (LAB_SHEET_ID, LAB_ITEM_CODE, LAB_ITEM_NO, LAB_ITEM_NAME) values ('S2', 'L3', 1, '乙肝')");
            using (ISession s = Db.Open())
            {
                LabSheetItemsRules rules = Rules(new LabSheetItemsRules(new LabSheetItemsDAO(s)), new LabSheetItemsValidate());
                IHDLabSheetItemList lst = null;
                Assert.Equal(2, rules.GetLabSheetItem("S1", ref lst));
                // Items are expected in item-number order: L1 (1), then L2 (2).
                Assert.Equal(new object[] { 1, "L1", "钠", 2, "L2" }, new object[] { lst[0].nLabItemNo, lst[0].strLabItemCode, lst[0].strLabItemName, lst[1].nLabItemNo, lst[1].strLabItemCode });
                // The class name resolves through LAB_SHEET_MASTER, where '免疫' is S2 with its
                // single item.
                Assert.Equal(1, rules.GetLabSheetItemByClassName("免疫", ref lst));
                Assert.Equal("乙肝", lst[0].strLabItemName);
            }
        }

        [Fact]
        public void LabTestItemsRules_inserts_items_and_deletes_those_of_a_test()
        {
            // The seeded T2 row shows that the delete below touches only the items of T1.
            Db.Exec("delete from LAB_TEST_ITEMS", "insert into LAB_TEST_ITEMS (TEST_NO, ITEM_NO, ITEM_NAME, ITEM_CODE) values ('T2', 1, '血脂', 'C9')");
            using (ISession s = Db.Open())
            {
                LabTestItemsRules rules = Rules(new LabTestItemsRules(new LabTestItemsDAO(s)), new LabTestItemsValidate());
                rules.InsertPatLabTestItems(new IHDLabTestItem { strTestNo = "T1", nItemNo = 1, strItemName = "肝功", strItemCode = "C1" });
                rules.InsertPatLabTestItems(new IHDLabTestItem { strTestNo = "T1", nItemNo = 2, strItemName = "肾功", strItemCode = "C2" });
                // Scalar already sees the two new T1 rows while the session is still open; sorted
                // by code they read C1|C2|C9.
                Assert.Equal("C1|C2|C9", Scalar("select group_concat(ITEM_CODE order by ITEM_CODE separator '|') from LAB_TEST_ITEMS"));
                // An item carrying only a test number must fail with CIHDDBException, not a plain
                // Exception.
                Assert.Throws<CIHDDBException>(() => rules.InsertPatLabTestItems(new IHDLabTestItem { strTestNo = "T1" }));
                rules.DeletePatLabTestItems("T1");
            }
            // After the items of T1 are deleted, only the seeded T2 remains.
            Assert.Equal("T2", Scalar("select group_concat(TEST_NO order by TEST_NO separator '|') from LAB_TEST_ITEMS"));
        }

        [Fact]
        public void LabTestMasterRules_numbers_inserts_finds_reads_the_status_of_and_deletes_lab_tests()
        {
            // T0 carries RESULT_STATUS 'C', which the status list must map to
            // OrderStatus_Execute_Canceled2.
            Db.Exec("delete from LAB_TEST_MASTER", "insert into LAB_TEST_MASTER (TEST_NO, PATIENT_ID, RESULT_STATUS) values ('T0', 'P0', 'C')");
            using (ISession s = Db.Open())
            {
                LabTestMasterRules rules = Rules(new LabTestMasterRules(new LabTestMasterDAO(s)), new LabTestMasterValidate());
                string strNo = null, strNext = null;
                Assert.Equal(1, rules.FetchNewLabTestNo(ref strNo));
                rules.FetchNewLabTestNo(ref strNext);
                // Two fetches in a row must give consecutive test numbers.
                Assert.Equal(long.Parse(strNo) + 1, long.Parse(strNext));
                Assert.Equal(1, rules.InsertPatLabTestMaster(new IHDLabTestApply { strTestNo = strNo, nVisitID = 2, strSubject = "生化",
                    clsPatBasicInfo = new IHDPatBasicInfo { strPatientID = "P1", strName = "张三", strSex = "男" },
                    eResultStatus = IHDEnumResultStatus.Nonperform, ePatientSource = (IHDEnumPatientSource)'1', ePriorityIndicator = (IHDEnumPriorityIndicator)1,
                    dCosts = 12.5, dtRequestedDateTime = new DateTime(2026, 3, 1, 9, 5, 3) }));
                bool bExists = false;
                // Existence is handed back through ref; the method's own return is 1 when the
                // check runs.
                Assert.Equal(1, rules.ExistsLabTestNo(strNo, ref bExists));
                Assert.True(bExists);
                rules.ExistsLabTestNo("T9", ref bExists);
                Assert.False(bExists);
                IHDLabResultStatusInfoList lst = null;
                // T9 does not exist, so three test numbers give two status entries.
                Assert.Equal(2, rules.GetLabResultStatusList(new IHDTestNoList { strNo, "T0", "T9" }, ref lst));
                Assert.Equal(IHDEnumResultStatus.Nonperform, lst.Single(i => i.strTestNo == strNo).eResultStatus);
                Assert.Equal(IHDEnumResultStatus.OrderStatus_Execute_Canceled2, lst.Single(i => i.strTestNo == "T0").eResultStatus);
                // The new row must hold the patient fields from clsPatBasicInfo, Nonperform stored
                // as 'N', cost 12.5 and the request time to the second.
                Assert.Equal("P1|2|张三|男|N|1|1|12.5|2026-03-01 09:05:03", Scalar("select PATIENT_ID || '|' || VISIT_ID || '|' || NAME || '|' || SEX || '|' || RESULT_STATUS || '|' || PATIENT_SOURCE || '|' || PRIORITY_INDICATOR || '|' || COSTS || '|' || to_char(REQUESTED_DATE_TIME, 'yyyy-mm-dd hh24:mi:ss') from LAB_TEST_MASTER where TEST_NO = '" + strNo + "'"));
                Assert.Equal(1, rules.DeletePatLabTestMaster("T0"));
                // A second delete of T0 returns 0, so the result counts the rows removed.
                Assert.Equal(0, rules.DeletePatLabTestMaster("T0"));
            }
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from LAB_TEST_MASTER where TEST_NO = 'T0'")));
        }

        [Fact]
        public void LabTestTemplateItemsRules_inserts_lists_and_deletes_the_items_of_a_template()
        {
            // Template 8 is seeded with item C8, so the generic Load, Update, Save and Del calls
            // have a row to work on.
            Db.Exec("delete from LAB_TEST_TEMPLATE_ITEMS",
                "insert into LAB_TEST_TEMPLATE_ITEMS (LAB_TEST_TEMPLATE_ID, LAB_TEST_ITEM_CODE, LAB_TEST_ITEM_NAME, LAB_TEST_ITEM_NO) values (8, 'C8', '其他', 1)");
            using (ISession s = Db.Open())
            {
                LabTestTemplateItemsRules rules = Rules(new LabTestTemplateItemsRules(new LabTestTemplateItemsDAO(s)), new LabTestTemplateItemsValidate());
                // C2 (item number 2) goes in before C1 (number 1); the list below is expected in
                // item-number order.
                rules.InsertLabTestTemplateItem(new IHDLabTestTemplateItem { lLabTestTemplateID = 7, strLabTestItemCode = "C2", strLabTestItemName = "肾功", nLabTestItemNo = 2 });
                rules.InsertLabTestTemplateItem(new IHDLabTestTemplateItem { lLabTestTemplateID = 7, strLabTestItemCode = "C1", strLabTestItemName = "肝功", nLabTestItemNo = 1,
                    eChargeItemClass = IHDEnumChargeItemClass.C, strChargeItemCode = "F1" });
                IHDLabTestTemplateItemList lst = null;
                Assert.Equal(2, rules.GetLabTestTemplateItemList(7, ref lst));
                // The charge class and charge code are set only on C1 and must come back with it.
                Assert.Equal(new object[] { 7L, "C1", "肝功", 1, IHDEnumChargeItemClass.C, "F1", "C2" },
                    new object[] { lst[0].lLabTestTemplateID, lst[0].strLabTestItemCode, lst[0].strLabTestItemName, lst[0].nLabTestItemNo, lst[0].eChargeItemClass, lst[0].strChargeItemCode, lst[1].strLabTestItemCode });
                // Load takes the composite id made of the template id and the item code.
                LabTestTemplateItems item = rules.Load(new LabTestTemplateItemsId { LabTestTemplateId = 8, LabTestItemCode = "C8" });
                item.LabTestItemName = "其它";
                rules.Update(item);
                // Save adds a second row for template 8, C9, which must survive the deletes below.
                rules.Save(new LabTestTemplateItems { Id = new LabTestTemplateItemsId { LabTestTemplateId = 8, LabTestItemCode = "C9" }, LabTestItemNo = 2 });
                // The rename of C8 is already visible through Scalar before the session ends.
                Assert.Equal("其它", Scalar("select LAB_TEST_ITEM_NAME from LAB_TEST_TEMPLATE_ITEMS where LAB_TEST_ITEM_CODE = 'C8'"));
                rules.Del(item);
                // Del removes C8, and this delete drops both items of template 7, leaving only
                // 8|C9 for the final check.
                rules.DeleteLabTestTemplateItem(7);
            }
            Assert.Equal("8|C9", Scalar("select group_concat(LAB_TEST_TEMPLATE_ID || '|' || LAB_TEST_ITEM_CODE order by LAB_TEST_ITEM_CODE separator ',') from LAB_TEST_TEMPLATE_ITEMS"));
        }

        [Fact]
        public void LabTestTemplateMasterRules_numbers_inserts_finds_renames_and_deletes_a_template()
        {
            // The table starts empty, so the final Scalar reads exactly the one remaining
            // template.
            Db.Exec("delete from LAB_TEST_TEMPLATE_MASTER");
            long lID = 0, lNext = 0, lFound = 0;
            using (ISession s = Db.Open())
            {
                LabTestTemplateMasterRules rules = Rules(new LabTestTemplateMasterRules(new LabTestTemplateMasterDAO(s)), new LabTestTemplateMasterValidate());
                Assert.Equal(1, rules.FetchNewLabTestTemplateID(ref lID));
                rules.FetchNewLabTestTemplateID(ref lNext);
                // Template IDs from two fetches in a row must be consecutive.
                Assert.Equal(lID + 1, lNext);
                Assert.Equal(1, rules.InsertLabTestTemplateMaster(new IHDLabTestTemplateMaster { lLabTestTemplateID = lID, strLabTestTemplateName = "肝功",
                    strCreateDept = "0101", strCreateDoctor = "王", dtCreateDate = new DateTime(2026, 3, 1) }));
                // The second template has only a name and a dept; it is the one deleted below.
                rules.InsertLabTestTemplateMaster(new IHDLabTestTemplateMaster { lLabTestTemplateID = lNext, strLabTestTemplateName = "肾功", strCreateDept = "0101" });
                // Lookup needs both dept and name; the same name under 0102 gives 0.
                Assert.Equal(1, rules.GetLabTestTemplateID("0101", "肝功", ref lFound));
                Assert.Equal(lID, lFound);
                Assert.Equal(0, rules.GetLabTestTemplateID("0102", "肝功", ref lFound));
                // Only the name changes: the final check expects the creating doctor '王' to be
                // kept.
                Assert.Equal(1, rules.UpdateLabTestTemplateMasterName(lID, "肝功十项"));
                Assert.Equal(1, rules.DeleteLabTestTemplateMaster(lNext));
                // Deleting the same template again returns 0, so the result counts the rows
                // removed.
                Assert.Equal(0, rules.DeleteLabTestTemplateMaster(lNext));
            }
            Assert.Equal(lID + "|肝功十项|王", Scalar("select LAB_TEST_TEMPLATE_ID || '|' || LAB_TEST_TEMPLATE_NAME || '|' || CREATE_DOCTOR from LAB_TEST_TEMPLATE_MASTER"));
        }

        [Fact]
        public void PatInterestLabItemRules_inserts_reads_and_deletes_the_items_of_a_visit()
        {
            // A visit 2 row for P1 is seeded to show that reads and deletes stay within the visit
            // given.
            Db.Exec("delete from PAT_INTEREST_LAB_ITEM",
                "insert into PAT_INTEREST_LAB_ITEM (PATIENT_ID, VISIT_ID, LAB_RESULT_ITEM_NAME) values ('P1', 2, '血钾')");
            using (ISession s = Db.Open())
            {
                PatInterestLabItemRules rules = Rules(new PatInterestLabItemRules(new PatInterestLabItemDAO(s)), new PatInterestLabItemValidate());
                Assert.Equal(1, rules.InsertPatInterestLabItem("P1", 1, "血糖"));
                Assert.Equal(1, rules.InsertPatInterestLabItem("P1", 1, "血钠"));
                List<string> lst = null;
                // Only the two visit 1 items are returned, not the seeded visit 2 item.
                Assert.Equal(2, rules.GetPatInterestLabItem("P1", 1, ref lst));
                Assert.Equal(new[] { "血糖", "血钠" }, lst.OrderBy(x => x, StringComparer.Ordinal));
                // Deleting visit 1 removes its two items and returns 2; the visit 2 item must
                // remain.
                Assert.Equal(2, rules.DeletePatInterestLabItem("P1", 1));
            }
            Assert.Equal("P1|2|血钾", Scalar("select group_concat(PATIENT_ID || '|' || VISIT_ID || '|' || LAB_RESULT_ITEM_NAME order by VISIT_ID separator ',') from PAT_INTEREST_LAB_ITEM"));
        }

        [Fact]
        public void BloodTransfusionDAO_inserts_reads_and_deletes_transfusion_records()
        {
            // P2's row sets only whole blood and another blood name.
            Db.Exec("delete from BLOOD_TRANSFUSION",
                "insert into BLOOD_TRANSFUSION (PATIENT_ID, VISIT_ID, WHOLE_BLOOD, OTHER_BLOOD_NAME) values ('P2', 1, 1, '冷沉淀')");
            using (ISession s = Db.Open())
            {
                BloodTransfusionDAO dao = new BloodTransfusionDAO(s);
                // The DAO is used directly without a rules object; the entity id is the patient
                // and visit pair.
                dao.InsertBloodTransfusion(new BloodTransfusion { Id = new BloodTransfusionId { PatientId = "P1", VisitId = 1 }, RedCell = 2, RedCell2 = 3.5m, Others = 1.5m });
                LANNEVELBloodTransfusion cls = new LANNEVELBloodTransfusion();
                // Takes an HQL query on the mapped entity and fills the object passed by ref.
                dao.GetBloodTransfusion("from BloodTransfusion t where t.Id.PatientId = 'P1'", ref cls);
                // Whole blood was never set for P1, so nWholeBlood comes back null while the red
                // cell and other amounts keep their values.
                Assert.Equal(new object[] { "P1", 1, 2, 3.5, 1.5, null }, new object[] { cls.strPatientId, cls.nVisitId, cls.nRedCell, cls.dRedCell2, cls.dOthers, cls.nWholeBlood });
                // This overload returns the entity itself, which can be passed straight to the
                // entity delete.
                BloodTransfusion entity = dao.GetBloodTransfusion("from BloodTransfusion t where t.Id.PatientId = 'P2'");
                Assert.Equal("冷沉淀", entity.OtherBloodName);
                dao.DeleteBloodTransfusion(entity);
                // Delete also accepts an HQL query; after both deletes the table must be empty.
                dao.DeleteBloodTransfusion("from BloodTransfusion t where t.Id.PatientId = 'P1'");
            }
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from BLOOD_TRANSFUSION")));
        }
    }
}
