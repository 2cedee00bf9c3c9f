/*
 * Exercises the ADT-side rules and DAO classes of DataDeal against the database reached through
 * Db, grouped by the class each fact covers. A fact first clears and seeds its tables with raw SQL
 * through Db.Exec, then opens an NHibernate session with Db.Open. It wraps the DAO built on that
 * session in its rules object and attaches the validator with SetValidate before making any call.
 * Results are checked through the counts the rules return and the objects they fill through ref
 * parameters, and, for writes, often through Count on the tables after the session is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataDeal.IHDADT;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using Xunit;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    public class AdtTests
    {
        /// <summary>
        /// Midnight of the fixture day, shared by the queries and the raw inserts, so
        /// Day.AddHours(8) equals the rows written as text at 08:00 on that day, and a window from
        /// Day to Day.AddDays(2) covers both days the fixtures use.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 3, 1);

        /// <summary>
        /// Status changes made by casting the characters 'A' and 'B' to the enum; 'A' is the ACTION
        /// text several raw ADT_LOG inserts use, so a filter holding only In picks those rows and
        /// leaves the ones stored with 'C'.
        /// </summary>
        private static readonly IHDEnumPatStatusChg In = (IHDEnumPatStatusChg)'A', Out = (IHDEnumPatStatusChg)'B';

        /// <summary>
        /// Walks one pair of ADT_LOG rows through the AdtLogRules calls in order, all inside one
        /// session: two inserts for the same patient, visit, ward and department two days apart,
        /// then searches, counts and a delete.
        /// </summary>
        [Fact]
        public void AdtLogRules_inserts_searches_counts_days_and_deletes()
        {
            // The table is emptied so the closing Count sees only this fact's rows: two inserted
            // minus one deleted leaves 1.
            Db.Exec("delete from ADT_LOG");
            // Now is cut to whole seconds before stepping back three days, so the exact equality
            // on last.dtLogDateTime does not hinge on whether the column keeps fractions of a
            // second; tIn falls three days ago and tOut one day ago.
            DateTime now = DateTime.Now, tIn = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second).AddDays(-3), tOut = tIn.AddDays(2);
            using (ISession session = Db.Open())
            {
                AdtLogRules rules = new AdtLogRules(new AdtLogDAO(session));
                rules.SetValidate(new AdtLogValidate());
                // Kept in a variable because the same object later identifies the row that
                // DeletePatAdtLog removes.
                IHDPatAdtLog login = new IHDPatAdtLog { strPatientID = "P1", nVisitID = 1, strWardCode = "W1", strDeptCode = "D1", dtLogDateTime = tIn, eAction = In };
                Assert.Equal(1, rules.InsertPatAdtLog(login));
                // The second row differs only in its time and action; its insert result is not
                // asserted.
                rules.InsertPatAdtLog(new IHDPatAdtLog { strPatientID = "P1", nVisitID = 1, strWardCode = "W1", strDeptCode = "D1", dtLogDateTime = tOut, eAction = Out });
                IHDEnumPatStatusChgList both = new IHDEnumPatStatusChgList { In, Out };
                IHDPatAdtLog last = null;
                // Both rows match the patient, the visit and the two-action filter, yet the result
                // is 1 and last is expected to hold the tOut row, the later of the two.
                Assert.Equal(1, rules.SearchPatAdtLog("P1", 1, both, ref last));
                Assert.Equal(Out, last.eAction);
                Assert.Equal(tOut, last.dtLogDateTime);
                IHDPatAdtLogList list = null;
                // Narrowing the filter to In leaves only the tIn row.
                Assert.Equal(1, rules.GetPatAdtLog("P1", 1, new IHDEnumPatStatusChgList { In }, ref list));
                // Each ref list is reset to null before the next call so that each assertion
                // depends only on that call's output.
                list = null;
                // The window runs exactly from tIn to tOut and both rows count, so both bounds are
                // inclusive here; the tIn row is expected at index 0.
                Assert.Equal(2, rules.GetPatAdtLog("P1", 1, both, tIn, tOut, ref list));
                Assert.Equal(In, list[0].eAction);
                list = null;
                // The ward and department overload, with the window starting one day after tIn,
                // drops the tIn row and keeps tOut, giving 1.
                Assert.Equal(1, rules.GetPatAdtLog("W1", "D1", both, tIn.AddDays(1), tOut, ref list));
                IHDPatAdtLogDiagList diag = null;
                // SearchInAdtLog fills the diagnosis-carrying list type for the same ward,
                // department and full window, finding both rows.
                Assert.Equal(2, rules.SearchInAdtLog("W1", "D1", both, tIn, tOut, ref diag));
                // These counting methods take the action codes as strings rather than enum values;
                // with the two rows present the test fixes their results at 2, 2, 3 and 2, the
                // odd-count method taking a further integer, passed as 2.
                Assert.Equal(2, rules.GetPatAdtLogCount("P1", 1, "A", "B"));
                Assert.Equal(2, rules.GetPatAdtLogEvenCount("P1", 1, "A", "B"));
                Assert.Equal(3, rules.GetPatAdtLogOddCount("P1", 1, 2, "A", "B"));
                Assert.Equal(2, rules.GetPatAdtLogLastCount("P1", 1, "A", "B"));
                // Removes only the tIn row that login describes; the Count after the session
                // closes confirms the tOut row stays.
                Assert.Equal(1, rules.DeletePatAdtLog(login));
            }
            Assert.Equal(1, Count("ADT_LOG"));
        }

        /// <summary>
        /// Reads DEPT_DICT through DeptDictRules, both as a list of IHDDeptInfo and as one DeptDict
        /// entity.
        /// </summary>
        [Fact]
        public void DeptDictRules_lists_departments_and_gets_one()
        {
            // D1 has every mapped column filled and D2 only its code and name, so the list call
            // must cope with D2's null attribute columns while the field checks use D1.
            Db.Exec("delete from DEPT_DICT",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME, DEPT_ALIAS, CLINIC_ATTR, OUTP_OR_INP, INTERNAL_OR_SERGERY, INPUT_CODE) values ('D1', '内科', 'NK', 1, 2, 0, 'nk')",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D2', '外科')");
            using (ISession session = Db.Open())
            {
                DeptDictRules rules = new DeptDictRules(new DeptDictDAO(session));
                rules.SetValidate(new DeptDictValidate());
                IHDDeptInfoList list = null;
                Assert.Equal(2, rules.GetEHRDeptList(ref list));
                // Found by code because the order of the returned list is not asserted.
                IHDDeptInfo d1 = list.Find(d => d.strDeptCode == "D1");
                Assert.Equal("内科", d1.strDeptName);
                // The integer columns CLINIC_ATTR 1 and OUTP_OR_INP 2 come back as enum values
                // cast from the same integers, and INTERNAL_OR_SERGERY 0 as a plain number.
                Assert.Equal((IHDEnumDeptClinicAttr)1, d1.eClinicAttr);
                Assert.Equal((IHDEnumDeptOutpOrInp)2, d1.eOutpOrInp);
                Assert.Equal(0, d1.nInternalOrSergery);
                DeptDict dept = null;
                // The single-department call fills the mapped DeptDict entity rather than an IHD
                // type, and returns 1 when the code exists.
                Assert.Equal(1, rules.getDeptDictInfo("D2", ref dept));
                Assert.Equal("外科", dept.DeptName);
                // An unknown code returns 0; what dept holds afterwards is not asserted.
                Assert.Equal(0, rules.getDeptDictInfo("D9", ref dept));
            }
        }

        /// <summary>
        /// Reads HOSPITAL_INDEX through HospitalIndexRules, once by code and once with no code.
        /// </summary>
        [Fact]
        public void HospitalIndexRules_gets_one_hospital_or_all()
        {
            Db.Exec("delete from HOSPITAL_INDEX",
                "insert into HOSPITAL_INDEX (HOSPITAL_CODE, HOSPITAL, HOSPITAL_ALIAS) values ('H01', '第一医院', '一院')",
                "insert into HOSPITAL_INDEX (HOSPITAL_CODE, HOSPITAL) values ('H02', '第二医院')");
            using (ISession session = Db.Open())
            {
                HospitalIndexRules rules = new HospitalIndexRules(new HospitalIndexDAO(session));
                rules.SetValidate(new HospitalIndexValidate());
                IHDHospitalIndexList list = null;
                // H01 alone matches, and its HOSPITAL_ALIAS column is mapped to strHospital_Alias.
                Assert.Equal(1, rules.GetHospitalIndex("H01", ref list));
                Assert.Equal("一院", list[0].strHospital_Alias);
                list = null;
                // A null hospital code returns every row, here both.
                Assert.Equal(2, rules.GetHospitalIndex(null, ref list));
            }
        }

        /// <summary>
        /// Joins ADT_LOG to PAT_MASTER_INDEX and DIAGNOSIS for a ward, a department, an action
        /// filter and a window.
        /// </summary>
        [Fact]
        public void IHDPatAdtLogDiagListRules_joins_log_patient_and_admission_diagnosis()
        {
            // Three log rows: P1 with 'A' and then 'C' a day later, and P2 with 'A'; P1 has
            // diagnoses of types '1' and '3', P2 has none.
            Db.Exec("delete from ADT_LOG", "delete from DIAGNOSIS", "delete from PAT_MASTER_INDEX",
                "insert into ADT_LOG (PATIENT_ID, VISIT_ID, WARD_CODE, DEPT_CODE, LOG_DATE_TIME, ACTION) values ('P1', 1, 'W1', 'D1', '2026-03-01 08:00:00', 'A')",
                "insert into ADT_LOG (PATIENT_ID, VISIT_ID, WARD_CODE, DEPT_CODE, LOG_DATE_TIME, ACTION) values ('P1', 1, 'W1', 'D1', '2026-03-02 08:00:00', 'C')",
                "insert into ADT_LOG (PATIENT_ID, VISIT_ID, WARD_CODE, DEPT_CODE, LOG_DATE_TIME, ACTION) values ('P2', 1, 'W1', 'D1', '2026-03-01 09:00:00', 'A')",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, IDENTITY) values ('P1', '张三', '干部')",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, IDENTITY) values ('P2', '李四', '工人')",
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P1', 1, '1', 1, '肺炎')",
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P1', 1, '3', 1, '出院诊断')");
            using (ISession session = Db.Open())
            {
                IHDPatAdtLogDiagListRules rules = new IHDPatAdtLogDiagListRules(new IHDPatAdtLogDiagListDAO(session));
                rules.SetValidate(new IHDPatAdtLogDiagListValidate());
                IHDPatAdtLogDiagList list = new IHDPatAdtLogDiagList();
                // Filtering on In over both days keeps the two 'A' rows and drops P1's 'C' row,
                // giving 2.
                Assert.Equal(2, rules.GetPatDiagAdtLog("W1", "D1", new IHDEnumPatStatusChgList { In }, Day, Day.AddDays(2), ref list));
                // Sorted by patient ID because the query order is not asserted; afterwards P1 sits
                // at index 0 and P2 at 1.
                list.Sort((a, b) => string.Compare(a.strPatientID, b.strPatientID));
                Assert.Equal("李四", list[1].strName);
                // P2 has no diagnosis yet is still returned, with a null description, so the join
                // must not drop log rows that lack one.
                Assert.Null(list[1].strDiagnosisDesc);
                Assert.Equal("张三", list[0].strName);
                // Of P1's two diagnoses, the type '1' row supplies the description and the type,
                // not the type '3' row.
                Assert.Equal("肺炎", list[0].strDiagnosisDesc);
                Assert.Equal('1', list[0].chDiagnosisType);
                Assert.Equal("干部", list[0].strIdentity);
                Assert.Equal(In, list[0].eAction);
                // The text timestamp of P1's 'A' row, read back as a DateTime, equals
                // Day.AddHours(8).
                Assert.Equal(Day.AddHours(8), list[0].dtLogDateTime);
            }
        }

        /// <summary>
        /// Lists the pre-discharged patients of ward W1 with bed, name, expected discharge date and
        /// diagnosis.
        /// </summary>
        [Fact]
        public void IHDPreDischargePatListRules_lists_the_wards_pre_discharged_patients()
        {
            // P1 and P2 both lie in W1 but only P1 has a PRE_DISCHGED_PATS row; BED_REC labels
            // beds 3 and 4 of W1.
            Db.Exec("delete from PAT_MASTER_INDEX", "delete from PRE_DISCHGED_PATS", "delete from PATS_IN_HOSPITAL", "delete from BED_REC",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, SEX) values ('P1', '张三', '男')",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, SEX) values ('P2', '李四', '女')",
                "insert into PRE_DISCHGED_PATS (PATIENT_ID, DISCHARGE_DATE_EXPCTED, CREATE_DATE_TIME) values ('P1', '2026-03-05 00:00:00', '2026-03-01 09:00:00')",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, WARD_CODE, BED_NO, ADMISSION_DATE_TIME, DIAGNOSIS) values ('P1', 'W1', 3, '2026-02-20 10:00:00', '肺炎')",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, WARD_CODE, BED_NO) values ('P2', 'W1', 4)",
                "insert into BED_REC (WARD_CODE, BED_NO, BED_LABEL) values ('W1', 3, '+3')",
                "insert into BED_REC (WARD_CODE, BED_NO, BED_LABEL) values ('W1', 4, '+4')");
            using (ISession session = Db.Open())
            {
                IHDPreDischargePatListRules rules = new IHDPreDischargePatListRules(new IHDPreDischargePatListDAO(session));
                rules.SetValidate(new IHDPreDischargePatListValidate());
                IHDPreDischargePatList list = new IHDPreDischargePatList();
                // Only P1 counts, because P2 is in the ward without a pre-discharge row.
                Assert.Equal(1, rules.GetPreDischargePatList("W1", ref list));
                Assert.Equal("P1", list[0].strPatientID);
                // The fields come from four tables: bed number and diagnosis from
                // PATS_IN_HOSPITAL, the label from BED_REC by ward and bed, the name from
                // PAT_MASTER_INDEX and the expected date from PRE_DISCHGED_PATS.
                Assert.Equal(3, list[0].nBedNo);
                Assert.Equal("+3", list[0].strBedLabel);
                Assert.Equal("张三", list[0].strName);
                Assert.Equal(new DateTime(2026, 3, 5), list[0].dtDischargeDateExpected);
                Assert.Equal("肺炎", list[0].strDiagnosis);
            }
        }

        /// <summary>
        /// Changes the status only of orders whose stop time equals the time given.
        /// </summary>
        [Fact]
        public void OrdersRules_changes_the_status_of_orders_stopped_at_the_time()
        {
            // Both orders of P1 visit 1 hold status '2' and stop at the same clock time, one day
            // apart.
            Db.Exec("delete from ORDERS",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ORDER_STATUS, STOP_ORDER_DATE_TIME) values ('P1', 1, 1, 1, '2', '2026-03-01 09:05:03')",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ORDER_STATUS, STOP_ORDER_DATE_TIME) values ('P1', 1, 2, 1, '2', '2026-03-02 09:05:03')");
            using (ISession session = Db.Open())
            {
                OrdersRules rules = new OrdersRules(new OrdersDAO(session));
                rules.SetValidate(new OrdersValidate());
                // Moves status '2' to '3' for the stop time that matches order 1 to the second;
                // one row changes.
                Assert.Equal(1, rules.UpdateOrderStatus("P1", 1, (IHDEnumOrderStatus)'2', (IHDEnumOrderStatus)'3', new DateTime(2026, 3, 1, 9, 5, 3)));
            }
            // After the session closes, order 1 holds '3' and exactly one order, the one stopped a
            // day later, still holds '2'.
            Assert.Equal(1, Count("ORDERS", "ORDER_STATUS = '3' and ORDER_NO = 1"));
            Assert.Equal(1, Count("ORDERS", "ORDER_STATUS = '2'"));
        }

        /// <summary>
        /// Inserts, updates and deletes PRE_DISCHGED_PATS rows through PreDischgedPatsRules.
        /// </summary>
        [Fact]
        public void PreDischgedPatsRules_inserts_updates_and_deletes()
        {
            Db.Exec("delete from PRE_DISCHGED_PATS");
            using (ISession session = Db.Open())
            {
                PreDischgedPatsRules rules = new PreDischgedPatsRules(new PreDischgedPatsDAO(session));
                rules.SetValidate(new PreDischgedPatsValidate());
                // P1 is expected to leave three days after Day; P2 is inserted with no expected
                // date.
                Assert.Equal(1, rules.InsertBasicPreDischargePat(new IHDBasicPreDischargePat { strPatientID = "P1", dtCreateDatetime = Day, dtDischargedDateExpected = Day.AddDays(3) }));
                rules.InsertBasicPreDischargePat(new IHDBasicPreDischargePat { strPatientID = "P2", dtCreateDatetime = Day });
                // The update is keyed by P1 and moves the expected date to four days after Day,
                // which the text in the Count condition matches.
                Assert.Equal(1, rules.UpdateBasicPreDischargedPats(new IHDBasicPreDischargePat { strPatientID = "P1", dtCreateDatetime = Day, dtDischargedDateExpected = Day.AddDays(4) }));
                Assert.Equal(1, Count("PRE_DISCHGED_PATS", "DISCHARGE_DATE_EXPCTED = '2026-03-05'"));
                // Two deletes with near-identical names each remove one patient's row, so after
                // both the table is empty.
                Assert.Equal(1, rules.DeletePreDischgedPats("P1"));
                Assert.Equal(1, rules.DeletePreDischargedPats("P2"));
            }
            Assert.Equal(0, Count("PRE_DISCHGED_PATS"));
        }

        /// <summary>
        /// Builds SearchListRules over the given session with its validator attached, for both
        /// SearchList facts.
        /// </summary>
        private static SearchListRules Search(ISession session)
        {
            SearchListRules rules = new SearchListRules(new SearchListDAO(session));
            rules.SetValidate(new SearchListValidate());
            return rules;
        }

        /// <summary>
        /// Lists patients waiting to enter a department and patients moving between departments,
        /// both from PATS_IN_TRANSFERRING.
        /// </summary>
        [Fact]
        public void SearchListRules_lists_admitting_and_transferring_patients()
        {
            // Thirty years back plus one day puts P1's thirtieth birthday tomorrow, so the age
            // expected below is 29, not 30.
            DateTime birth = DateTime.Today.AddYears(-30).AddDays(1);
            // P1 moves from D1 to D2 at a set time; P2 and P3 have only a destination, D1 and D2;
            // only D1 has a ward, W1.
            Db.Exec("delete from PAT_MASTER_INDEX", "delete from PATS_IN_TRANSFERRING", "delete from DEPT_VS_WARD", "delete from DEPT_DICT",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, SEX, INP_NO, DATE_OF_BIRTH) values ('P1', '张三', '男', 'I1', '" + birth.ToString("yyyy-MM-dd") + "')",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME) values ('P2', '李四')",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME) values ('P3', '王五')",
                "insert into PATS_IN_TRANSFERRING (PATIENT_ID, DEPT_TRANSFERED_FROM, DEPT_TRANSFERED_TO, TRANSFER_DATE_TIME) values ('P1', 'D1', 'D2', '2026-03-01 08:00:00')",
                "insert into PATS_IN_TRANSFERRING (PATIENT_ID, DEPT_TRANSFERED_TO) values ('P2', 'D1')",
                "insert into PATS_IN_TRANSFERRING (PATIENT_ID, DEPT_TRANSFERED_TO) values ('P3', 'D2')",
                "insert into DEPT_VS_WARD (DEPT_CODE, WARD_CODE) values ('D1', 'W1')",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D1', '内科')",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D2', '外科')");
            using (ISession session = Db.Open())
            {
                SearchListRules rules = Search(session);
                IHDADTPatList list = null;
                // The empty query returns the two rows without a source department, P2 and P3; P1,
                // which has one, is not in the admitting list.
                Assert.Equal(2, rules.SearchAdmitingPatList(new IHDADTPatQry(), ref list));
                IHDADTPat p2 = list.Find(p => p.strPatientID == "P2"), p3 = list.Find(p => p.strPatientID == "P3");
                // P2's ward comes from DEPT_VS_WARD for its destination D1 and its name from
                // DEPT_DICT; P3's destination D2 has no ward, so its ward code is null.
                Assert.Equal("W1", p2.strWardCode);
                Assert.Equal("内科", p2.strDeptNameTransferredTo);
                Assert.Null(p3.strWardCode);
                list = null;
                // A department list and a patient ID together narrow the result to P3.
                Assert.Equal(1, rules.SearchAdmitingPatList(new IHDADTPatQry { strListDeptCode = new List<string> { "D2" }, strPatID = "P3" }, ref list));
                list = null;
                // The transferring list for D2 holds only P1, the row with both departments set,
                // and resolves both department names.
                Assert.Equal(1, rules.SearchTransferingPatList(new IHDADTPatQry { strListDeptCode = new List<string> { "D2" } }, ref list));
                Assert.Equal("内科", list[0].strDeptNameTransferredFrom);
                Assert.Equal("外科", list[0].strDeptNameTransferredTo);
                Assert.Equal(Day.AddHours(8), list[0].dtTransferDateTime);
                Assert.Equal(birth, list[0].dtBirthDate);
                Assert.Equal("I1", list[0].strInpNo);
                // Follows from the birth date set above: a birthday falling tomorrow leaves the
                // age at 29.
                Assert.Equal(29, list[0].nAge);
            }
        }

        /// <summary>
        /// Covers the SearchListRules calls that read TRANSFER, ORDERS, INP_BILL_DETAIL and a
        /// ward's ADT_LOG rows.
        /// </summary>
        [Fact]
        public void SearchListRules_reads_transfers_orders_and_bills_since_the_transfer_and_the_wards_log()
        {
            // P1 visit 1 stays in D1 until 08:00 the next day and then in D2, so the second
            // transfer begins at that hour; bills fall at noon on each of the two days, and ORDERS
            // starts empty.
            Db.Exec("delete from TRANSFER", "delete from DEPT_DICT", "delete from ADT_LOG", "delete from INP_BILL_DETAIL", "delete from ORDERS", "delete from PAT_MASTER_INDEX", "delete from PATS_IN_HOSPITAL",
                "insert into TRANSFER (PATIENT_ID, VISIT_ID, ADMISSION_DATE_TIME, DEPT_STAYED, DEPT_TRANSFERED_TO, DISCHARGE_DATE_TIME, DOCTOR_IN_CHARGE) values ('P1', 1, '2026-03-01 08:00:00', 'D1', 'D2', '2026-03-02 08:00:00', 'Dr1')",
                "insert into TRANSFER (PATIENT_ID, VISIT_ID, ADMISSION_DATE_TIME, DEPT_STAYED) values ('P1', 1, '2026-03-02 08:00:00', 'D2')",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D1', '内科')",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D2', '外科')",
                "insert into ADT_LOG (PATIENT_ID, VISIT_ID, WARD_CODE, DEPT_CODE, LOG_DATE_TIME, ACTION) values ('P1', 1, 'W1', 'D1', '2026-03-01 08:00:00', 'A')",
                "insert into ADT_LOG (PATIENT_ID, VISIT_ID, WARD_CODE, DEPT_CODE, LOG_DATE_TIME, ACTION) values ('P1', 1, 'W1', 'D1', '2026-03-02 08:00:00', 'C')",
                "insert into ADT_LOG (PATIENT_ID, VISIT_ID, WARD_CODE, DEPT_CODE, LOG_DATE_TIME, ACTION) values ('P2', 1, 'W1', 'D1', '2026-03-01 09:00:00', 'A')",
                "insert into INP_BILL_DETAIL (PATIENT_ID, VISIT_ID, ITEM_NO, BILLING_DATE_TIME) values ('P1', 1, 1, '2026-03-01 12:00:00')",
                "insert into INP_BILL_DETAIL (PATIENT_ID, VISIT_ID, ITEM_NO, BILLING_DATE_TIME) values ('P1', 1, 2, '2026-03-02 12:00:00')",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, SEX) values ('P1', '张三', '男')",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, SEX) values ('P2', '李四', '女')",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, WARD_CODE, BED_NO, DIAGNOSIS) values ('P2', 'W1', 5, '肺炎')");
            using (ISession session = Db.Open())
            {
                SearchListRules rules = Search(session);
                IHDPatTransferInfoList transfers = null;
                // Both TRANSFER rows come back; they are found by department stayed because their
                // order is not asserted.
                Assert.Equal(2, rules.GetPatTransferInfoList(new IHDPatTransferQry { strPatientId = "P1", nVisitId = 1 }, ref transfers));
                IHDPatTransferInfo first = transfers.Find(t => t.strDeptStayed == "D1"), second = transfers.Find(t => t.strDeptStayed == "D2");
                // Department codes are resolved to names through DEPT_DICT; the second stay has no
                // destination, so that name is null.
                Assert.Equal("外科", first.strDeptNameTransferedTo);
                Assert.Equal("Dr1", first.strDoctorInCharge);
                Assert.Equal("外科", second.strDeptNameStayed);
                Assert.Null(second.strDeptNameTransferedTo);
                int n = 0;
                // With no orders the call returns 0.
                Assert.Equal(0, rules.IsCanCancelTransOrder("P1", 1, ref n));
                // The order is entered at 09:00 on the second day, an hour after the move into D2.
                Db.Exec("insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ENTER_DATE_TIME) values ('P1', 1, 1, 1, '2026-03-02 09:00:00')");
                // One order now follows the transfer, so the call returns 1 and sets n to 1.
                Assert.Equal(1, rules.IsCanCancelTransOrder("P1", 1, ref n));
                Assert.Equal(1, n);
                // P1's second bill falls after that transfer and the call returns 1; n is reused
                // here and not asserted.
                Assert.Equal(1, rules.IsCanCancelTransBill("P1", 1, ref n));
                // P2 has neither transfers nor bills, and the call returns 0.
                Assert.Equal(0, rules.IsCanCancelTransBill("P2", 1, ref n));
                IHDPatAdtLogDiagList log = null;
                // The two 'A' rows in W1 and D1 come back with P1 first; P1 has no
                // PATS_IN_HOSPITAL row, so its bed number is null, while P2 gets bed 5 and its
                // diagnosis.
                Assert.Equal(2, rules.GetPatAdtLog("W1", "D1", new IHDEnumPatStatusChgList { In }, Day, Day.AddDays(2), ref log));
                Assert.Equal("P1", log[0].strPatientID);
                Assert.Null(log[0].nBedNo);
                Assert.Equal(5, log[1].nBedNo);
                Assert.Equal("肺炎", log[1].strDiagnosis);
                // The overload with a sex argument returns 1 and sets n to 1: among the matching
                // log rows only P2 is recorded as '女'.
                Assert.Equal(1, rules.GetPatAdtLog("W1", "D1", "女", new IHDEnumPatStatusChgList { In, Out }, Day, Day.AddDays(2), ref n));
                Assert.Equal(1, n);
            }
        }

        /// <summary>
        /// Builds TransferRules over the given session with its validator attached, so each session
        /// in the TransferRules facts gets its own rules.
        /// </summary>
        private static TransferRules Transfers(ISession session)
        {
            TransferRules rules = new TransferRules(new TransferDAO(session));
            rules.SetValidate(new TransferValidate());
            return rules;
        }

        /// <summary>
        /// Runs TransferRules through inserts, an update, the last-transfer reads, a full update
        /// and a delete across two sessions.
        /// </summary>
        [Fact]
        public void TransferRules_inserts_updates_reads_the_last_transfers_and_deletes()
        {
            Db.Exec("delete from TRANSFER");
            using (ISession session = Db.Open())
            {
                TransferRules rules = Transfers(session);
                // The first stay is in D1 with a destination, D2, and a doctor; the second, two
                // days later, stays in D2 with no destination.
                Assert.Equal(1, rules.InsertPatTransferInfo(new IHDPatTransferInfo { strPatientID = "P1", nVisitID = 1, dtAdmissionDateTime = Day, strDeptStayed = "D1", strDeptTransferedTo = "D2", strDeptNameTransferedTo = "外科", dtDischargeDateTime = Day.AddDays(2), strDoctorInCharge = "Dr1", strDoctorDept = "D1" }));
                rules.InsertPatTransferInfo(new IHDPatTransferInfo { strPatientID = "P1", nVisitID = 1, dtAdmissionDateTime = Day.AddDays(2), strDeptStayed = "D2" });
                // Only the first row names D2 as its destination.
                Assert.Equal(1, Count("TRANSFER", "DEPT_TRANSFERED_TO = 'D2'"));
                // Updates one row with doctor Dr2 and department D2; the transfer-in read below
                // shows that doctor.
                Assert.Equal(1, rules.UpdateTransfer("P1", 1, "Dr2", "D2"));
            }
            // A second session starts with an empty first-level cache, so the reads below see the
            // stored rows rather than entities held by the first session.
            using (ISession session = Db.Open())
            {
                TransferRules rules = Transfers(session);
                // Only patient and visit are set; the call fills the object in place through the
                // ref parameter.
                IHDPatTransferInfo last = new IHDPatTransferInfo { strPatientID = "P1", nVisitID = 1 };
                // The last transfer out is expected to be the D1 stay, the one row with a
                // destination.
                Assert.Equal(1, rules.GetPatLastTransferOutInfo(ref last));
                Assert.Equal("D1", last.strDeptStayed);
                // A fresh object is used so no field left by the previous read carries into this
                // one.
                last = new IHDPatTransferInfo { strPatientID = "P1", nVisitID = 1 };
                Assert.Equal(1, rules.GetPatLastTransferInInfo(ref last));
                Assert.Equal("Dr2", last.strDoctorInCharge);
                // The first object selects the row by patient, visit and admission time Day; the
                // second holds its new values, moving admission an hour later and the destination
                // to D3 with doctor Dr3.
                Assert.Equal(1, rules.UpdatePatTransferInfo(new IHDPatTransferInfo { strPatientID = "P1", nVisitID = 1, dtAdmissionDateTime = Day }, new IHDPatTransferInfo { strPatientID = "P1", nVisitID = 1, dtAdmissionDateTime = Day.AddHours(1), strDeptStayed = "D1", strDeptTransferedTo = "D3", dtDischargeDateTime = Day.AddDays(2), strDoctorInCharge = "Dr3" }));
                // The Count checks all three changed values on one row; the admission text is Day
                // plus one hour.
                Assert.Equal(1, Count("TRANSFER", "DEPT_TRANSFERED_TO = 'D3' and DOCTOR_IN_CHARGE = 'Dr3' and ADMISSION_DATE_TIME = '2026-03-01 01:00:00'"));
                // Deletes the row just returned as the last transfer in, leaving one TRANSFER row.
                Assert.Equal(1, rules.DeletePatTransferInfo(last));
            }
            Assert.Equal(1, Count("TRANSFER"));
        }

        /// <summary>
        /// Removing a patient from PATS_IN_TRANSFERRING leaves the TRANSFER history alone.
        /// </summary>
        [Fact]
        public void TransferRules_DeletePatInTransferring_drops_the_patient_from_those_in_transferring()
        {
            Db.Exec("delete from TRANSFER", "delete from PATS_IN_TRANSFERRING",
                "insert into TRANSFER (PATIENT_ID, VISIT_ID, ADMISSION_DATE_TIME) values ('P1', 1, '2026-03-01 08:00:00')",
                "insert into PATS_IN_TRANSFERRING (PATIENT_ID) values ('P1')");
            using (ISession session = Db.Open())
                Assert.Equal(1, Transfers(session).DeletePatInTransferring("P1"));
            Assert.Equal(0, Count("PATS_IN_TRANSFERRING"));
            Assert.Equal(1, Count("TRANSFER"));
        }

        /// <summary>
        /// Calls PatsInTransferringDAO directly, with no rules object or validator.
        /// </summary>
        [Fact]
        public void PatsInTransferringDAO_inserts_and_deletes()
        {
            Db.Exec("delete from PATS_IN_TRANSFERRING");
            using (ISession session = Db.Open())
            {
                PatsInTransferringDAO dao = new PatsInTransferringDAO(session);
                // Both inserts are expected to reach the table while the session is still open, as
                // the Count of 2 shows.
                dao.InsertPatInTranferring(new PatsInTransferring { PatientId = "P1" });
                dao.InsertPatInTranferring(new PatsInTransferring { PatientId = "P2" });
                Assert.Equal(2, Count("PATS_IN_TRANSFERRING"));
                // The delete takes an HQL string naming the mapped entity and property,
                // PatsInTransferring and PatientId, not the table and column.
                Assert.Equal(1, dao.DeletePatInTranferring("from PatsInTransferring a where a.PatientId = 'P1'"));
            }
            Assert.Equal(1, Count("PATS_IN_TRANSFERRING", "PATIENT_ID = 'P2'"));
        }

        /// <summary>
        /// Adds waiting patients, each numbered in turn, then updates by number or by patient and
        /// deletes by patient.
        /// </summary>
        [Fact]
        public void WaitBedPatsRulse_numbers_updates_and_deletes_waiting_patients()
        {
            Db.Exec("delete from WAIT_BED_PATS");
            using (ISession session = Db.Open())
            {
                WaitBedPatsRulse rules = new WaitBedPatsRulse(new WaitBedPatsDAO(session));
                rules.SetValidate(new WaitBedPatsValidate());
                int n = 0;
                // From an empty table the first insert gets wait number 1, passed back through n.
                Assert.Equal(1, rules.InsertWaitBedPats(new IHDWaitBedPats { strPatientID = "P8" }, ref n));
                Assert.Equal(1, n);
                // P9 takes number 2, which the update by patient below relies on.
                rules.InsertWaitBedPats(new IHDWaitBedPats { strPatientID = "P9" }, ref n);
                // The third insert gets 3; the condition is cast from '2', and the Count confirms
                // WAIT_NO, PATIENT_CONDITION and NOTIFY_TIMES as stored.
                Assert.Equal(1, rules.InsertWaitBedPats(new IHDWaitBedPats { strPatientID = "P1", strName = "张三", ePatAdmCondition = (IHDEnumPatAdmCondition)'2', nNotifyTimes = 1, dtRegisterDate = Day }, ref n));
                Assert.Equal(3, n);
                Assert.Equal(1, Count("WAIT_BED_PATS", "WAIT_NO = 3 and PATIENT_CONDITION = '2' and NOTIFY_TIMES = 1"));
                // Given wait number 3, the update rewrites that row's name and condition.
                Assert.Equal(1, rules.UpdateWaitBedPats(new IHDWaitBedPats { nWaitNo = 3, strPatientID = "P1", strName = "张三丰", ePatAdmCondition = (IHDEnumPatAdmCondition)'1' }));
                Assert.Equal(1, Count("WAIT_BED_PATS", "WAIT_NO = 3 and NAME = '张三丰' and PATIENT_CONDITION = '1'"));
                // With no wait number set the row is found by patient: P9's row, number 2, takes
                // the new name.
                Assert.Equal(1, rules.UpdateWaitBedPats(new IHDWaitBedPats { strPatientID = "P9", strName = "王五" }));
                Assert.Equal(1, Count("WAIT_BED_PATS", "WAIT_NO = 2 and NAME = '王五'"));
                // There is no row for P7, so nothing changes and 0 comes back.
                Assert.Equal(0, rules.UpdateWaitBedPats(new IHDWaitBedPats { strPatientID = "P7", strName = "赵六" }));
                // Deleting P8 removes wait number 1, leaving numbers 2 and 3.
                Assert.Equal(1, rules.DeleteWaitBedPats(new IHDWaitBedPatsDeleteQry { strPatientId = "P8" }));
            }
            Assert.Equal(0, Count("WAIT_BED_PATS", "WAIT_NO = 1"));
            Assert.Equal(2, Count("WAIT_BED_PATS"));
        }

        /// <summary>
        /// Both DAOs run native SQL and return an IList whose rows are object arrays in the order
        /// the select names the columns.
        /// </summary>
        [Fact]
        public void IHDWaitBedPatsDAO_and_IHDWaitBedPatsListDAO_load_rows_of_native_sql()
        {
            Db.Exec("delete from WAIT_BED_PATS",
                "insert into WAIT_BED_PATS (WAIT_NO, PATIENT_ID, NAME) values (1, 'P1', '张三')",
                "insert into WAIT_BED_PATS (WAIT_NO, PATIENT_ID, NAME) values (2, 'P2', '李四')");
            using (ISession session = Db.Open())
            {
                // Ordered by WAIT_NO, so rows[1] is the second patient and its index 1 is NAME.
                IList rows = new IHDWaitBedPatsDAO(session).Load("select WAIT_NO, NAME from WAIT_BED_PATS order by WAIT_NO");
                Assert.Equal("李四", ((object[])rows[1])[1]);
                // Here PATIENT_ID is selected first, so index 0 holds the ID.
                rows = new IHDWaitBedPatsListDAO(session).Load("select PATIENT_ID, NAME from WAIT_BED_PATS where WAIT_NO = 1");
                Assert.Equal("P1", ((object[])rows[0])[0]);
            }
        }

        /// <summary>
        /// Calls ReferalDAO directly: inserts an entity, reads it back by HQL, changes and updates
        /// it, then reads it as an IHDReferralList.
        /// </summary>
        [Fact]
        public void ReferalDAO_inserts_reads_and_updates_referrals()
        {
            Db.Exec("delete from REFERAL");
            using (ISession session = Db.Open())
            {
                ReferalDAO dao = new ReferalDAO(session);
                dao.InsertReferral(new Referal { SerialNo = 7, Name = "张三", TransOutPid = "P1", TransOutVisitId = 1, TransOutVisitDate = Day, TransInHospital = "第二医院", CitizenShip = "中国" });
                // This overload returns the mapped Referal entity found by the HQL string.
                Referal referal = dao.GetReferral("from Referal r where r.SerialNo = 7");
                referal.TransOutStatus = "1";
                dao.UpdateReferral(referal);
                IHDReferralList list = new IHDReferralList();
                // The ref overload copies the matching entities into IHDReferralList items and
                // returns how many it found.
                Assert.Equal(1, dao.GetReferral("from Referal r where r.TransOutPid = 'P1'", ref list));
                Assert.Equal(7, list[0].lSERIAL_NO);
                Assert.Equal(1, list[0].nTRANS_OUT_VISIT_ID);
                Assert.Equal("中国", list[0].strCitizenship);
                Assert.Equal(Day, list[0].dtTRANS_OUT_VISIT_DATE);
            }
            // The status set on the entity before UpdateReferral is stored once the session is
            // disposed.
            Assert.Equal(1, Count("REFERAL", "TRANS_OUT_STATUS = '1'"));
        }
    }
}
