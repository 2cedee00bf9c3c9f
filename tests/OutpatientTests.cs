/*
 * Exercises the outpatient and diagnosis rules and DAO classes against a live database through
 * NHibernate sessions. Each test clears, and often seeds, its tables with raw SQL via Db.Exec
 * before it opens its first session with Db.Open. The rules-based tests then build a rules object
 * over its DAO and attach the matching validator with SetValidate; the DAO tests call the DAO
 * directly. Tests check the returned row counts and the values read back into ref lists or
 * objects. Several split writes, updates and reads across separate sessions, and many confirm the
 * final table state with Scalar or Count after the session is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataDeal.IHDDiagInfo;
using DataDeal.IHDDiagTreatAdmin;
using DataDeal.LANNEVELDiagTreatAdmin;
using DataDeal.IHDOutDocOperation;
using DataDeal.LANNEVELOutDocOperation;
using DataDeal.IHDTemplet;
using DataDeal.LANNEVELTemplet;
using EMRS.DataModel;
using NHibernate;
using Xunit;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    /// <summary>
    /// Outpatient care and diagnoses (IHDDiagTreatAdmin, LANNEVELDiagTreatAdmin, IHDDiagInfo,
    /// IHDOutDocOperation, LANNEVELOutDocOperation, IHDTemplet, LANNEVELTemplet).
    /// </summary>
    public class OutpatientTests
    {
        /// <summary>
        /// Diagnosis type built from the char code '1', the same code the raw-SQL DIAGNOSIS and
        /// DIAGNOSIS_TYPE_DICT rows use. Tests pass it in queries and compare read-back rows
        /// against it, so reads must map a stored '1' back to this enum value.
        /// </summary>
        private static readonly IHDEnumDiagnosisType Main = (IHDEnumDiagnosisType)'1';

        /// <summary>
        /// Two comparisons for one visit (P1, visit 1) differ only in their group code. The insert
        /// returns the number of list entries written, 2, and the G2 row holds its own
        /// correspondence code. Deleting by patient and visit removes both rows, which the count
        /// after the session confirms.
        /// </summary>
        [Fact]
        public void DiagComparingRules_inserts_and_deletes_a_visits_comparisons()
        {
            // The table is emptied first so that the final count of 0 reflects only this test's
            // rows.
            Db.Exec("delete from DIAG_COMPARING");
            using (ISession session = Db.Open())
            {
                DiagComparingRules rules = new DiagComparingRules(new DiagComparingDAO(session));
                rules.SetValidate(new DiagComparingValidate());
                IHDPatDiagCompList lst = new IHDPatDiagCompList();
                lst.Add(new IHDPatDiagComp { strPatientID = "P1", nVisitID = 1, strDiagCompGroupCode = "G1", strDiagCorrCode = "C1" });
                lst.Add(new IHDPatDiagComp { strPatientID = "P1", nVisitID = 1, strDiagCompGroupCode = "G2", strDiagCorrCode = "C2" });
                Assert.Equal(2, rules.InsertPatDiagComparing(lst));
                Assert.Equal("C2", Scalar("select DIAG_CORRESPONDENCE from DIAG_COMPARING where DIAG_COMPARE_GROUP = 'G2'"));
                Assert.Equal(2, rules.DeletePatDiagComp("P1", 1));
            }
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from DIAG_COMPARING")));
        }

        /// <summary>
        /// A main diagnosis number 1 and a type '2' diagnosis number 1 coexist for the same visit,
        /// so the type tells them apart. The update and the delete each touch only the main row,
        /// which leaves one row, the type '2' one.
        /// </summary>
        [Fact]
        public void DiagnosisRules_inserts_updates_and_deletes_a_diagnosis()
        {
            Db.Exec("delete from DIAGNOSIS");
            using (ISession session = Db.Open())
            {
                DiagnosisRules rules = new DiagnosisRules(new DiagnosisDAO(session));
                rules.SetValidate(new DiagnosisValidate());
                IHDPatDiagnosis diag = new IHDPatDiagnosis { strPatientID = "P1", nVisitID = 1, eDiagnosisType = Main, nDiagNo = 1,
                    strDiagDesc = "肺炎", dtDiagDate = new DateTime(2026, 1, 5), nDiagDays = 3, strDiagResult = "好转", nOperTreatIndicator = 0 };
                Assert.Equal(1, rules.InsertPatDiagnosis(diag));
                Assert.Equal(1, rules.InsertPatDiagnosis(new IHDPatDiagnosis { strPatientID = "P1", nVisitID = 1, eDiagnosisType = (IHDEnumDiagnosisType)'2', nDiagNo = 1, strDiagDesc = "高血压" }));
                diag.strDiagDesc = "支气管肺炎";
                diag.nDiagDays = 7;
                // The update finds the row by the patient, visit, type and number it was inserted
                // with, and rewrites description and days. The query on TREAT_DAYS = 7 shows the
                // new days reached the column, while the type '2' row keeps its own text.
                Assert.Equal(1, rules.UpdatePatDiagnosis(diag));
                Assert.Equal("高血压", Scalar("select DIAGNOSIS_DESC from DIAGNOSIS where DIAGNOSIS_TYPE = '2'"));
                Assert.Equal("支气管肺炎", Scalar("select DIAGNOSIS_DESC from DIAGNOSIS where DIAGNOSIS_TYPE = '1' and TREAT_DAYS = 7"));
                // The delete is given only the key fields: patient, visit, number and type.
                Assert.Equal(1, rules.DeletePatDiagnosis(new IHDPatDiagnosis { strPatientID = "P1", nVisitID = 1, nDiagNo = 1, eDiagnosisType = Main }));
            }
            Assert.Equal(1L, Convert.ToInt64(Scalar("select count(*) from DIAGNOSIS")));
        }

        /// <summary>
        /// Both category inserts succeed although they share patient, visit, type and number and
        /// differ only in their code.
        /// </summary>
        [Fact]
        public void DiagnosticCategoryRules_inserts_lists_and_deletes_a_visits_categories()
        {
            Db.Exec("delete from DIAGNOSTIC_CATEGORY");
            using (ISession session = Db.Open())
            {
                DiagnosticCategoryRules rules = new DiagnosticCategoryRules(new DiagnosticCategoryDAO(session));
                rules.SetValidate(new DiagnosticCategoryValidate());
                Assert.Equal(1, rules.InsertDiagnosisCategory(new IHDDiagnosisCategory { strPatientID = "P1", nVisitID = 2, eDiagnosisType = Main, nDiagnosisNo = 1, strDiagnosisCode = "J18" }));
                Assert.Equal(1, rules.InsertDiagnosisCategory(new IHDDiagnosisCategory { strPatientID = "P1", nVisitID = 2, eDiagnosisType = Main, nDiagnosisNo = 1, strDiagnosisCode = "I10" }));
                IHDDiagnosisCategoryList lst = new IHDDiagnosisCategoryList();
                // The read fills the caller's list and returns its count, 2. Codes come back as
                // I10 then J18, the reverse of insertion order, and the stored type maps back to
                // Main.
                Assert.Equal(2, rules.GetDiagnosticcategory("P1", 2, ref lst));
                Assert.Equal("I10,J18", string.Join(",", lst.Select(x => x.strDiagnosisCode)));
                Assert.Equal(Main, lst[0].eDiagnosisType);
                // A delete given just patient and visit removes both categories of that visit and
                // returns 2.
                Assert.Equal(2, rules.DeleteDiagnosisCategory(new IHDDiagnosisCategory { strPatientID = "P1", nVisitID = 2 }));
            }
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from DIAGNOSTIC_CATEGORY")));
        }

        [Fact]
        public void IHDPatDiagnosisListRules_lists_diagnoses_of_patients_in_and_out_of_hospital_and_their_comparisons()
        {
            // Seeds two visits with consulting doctors and three diagnoses. P1 has types '1' and
            // '9', and only '1' has a dictionary name. P1 is also in hospital in dept D1, P2 has
            // an online record requested by R1, and P1 has comparisons for visits 1 and 2.
            Db.Exec("delete from PAT_VISIT", "delete from DIAGNOSIS", "delete from DIAGNOSIS_TYPE_DICT", "delete from PATS_IN_HOSPITAL", "delete from MR_ON_LINE",
                "delete from DIAG_COMPARING", "delete from DIAG_COMP_GROUP_DICT", "delete from DIAG_CORR_DICT",
                "insert into DIAGNOSIS_TYPE_DICT (DIAGNOSIS_TYPE_CODE, DIAGNOSIS_TYPE_NAME) values ('1', '门诊诊断')",
                "insert into PAT_VISIT (PATIENT_ID, VISIT_ID, ADMISSION_DATE_TIME, CONSULTING_DOCTOR) values ('P1', 1, '2026-01-01', '李医生')",
                "insert into PAT_VISIT (PATIENT_ID, VISIT_ID, ADMISSION_DATE_TIME, CONSULTING_DOCTOR) values ('P2', 1, '2026-01-02', '王医生')",
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P1', 1, '1', 1, '肺炎')",
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P1', 1, '9', 1, '高血压')",
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P2', 1, '1', 1, '骨折')",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, VISIT_ID, DEPT_CODE, WARD_CODE) values ('P1', 1, 'D1', 'W1')",
                "insert into MR_ON_LINE (PATIENT_ID, VISIT_ID, STATUS, REQUEST_DOCTOR_ID) values ('P2', 1, '0', 'R1')",
                "insert into DIAG_COMP_GROUP_DICT (DIAG_COMP_GROUP_CODE, DIAG_COMP_GROUP_NAME) values ('G1', '入出院诊断')",
                "insert into DIAG_CORR_DICT (DIAG_CORR_CODE, DIAG_CORR_NAME) values ('C1', '符合')",
                "insert into DIAG_COMPARING (PATIENT_ID, VISIT_ID, DIAG_COMPARE_GROUP, DIAG_CORRESPONDENCE) values ('P1', 1, 'G1', 'C1')",
                "insert into DIAG_COMPARING (PATIENT_ID, VISIT_ID, DIAG_COMPARE_GROUP, DIAG_CORRESPONDENCE) values ('P1', 2, 'G1', 'C1')");
            using (ISession session = Db.Open())
            {
                IHDPatDiagnosisListRules rules = new IHDPatDiagnosisListRules(new IHDPatDiagnosisListDAO(session));
                rules.SetValidate(new IHDPatDiagnosisListValidate());
                IHDPatDiagnosisList lst = new IHDPatDiagnosisList();
                // All diagnoses of P1 come back as 2 rows, each carrying the visit's consulting
                // doctor. The type '9' row has no dictionary entry, so its type name is empty,
                // giving an empty middle segment rather than a dropped row.
                Assert.Equal(2, rules.GetPatDiagnosis(new IHDPatDiagnosisQry { strPatientID = "P1" }, ref lst));
                Assert.Equal("肺炎/门诊诊断/李医生,高血压//李医生", string.Join(",", lst.Select(x => x.strDiagDesc + "/" + x.strDiagnosisType + "/" + x.strConsultingDoctor)));
                Assert.Equal(Main, lst[0].eDiagnosisType);
                lst = new IHDPatDiagnosisList();
                // The in-hospital lookup filters by department and diagnosis type. Only P1 has a
                // PATS_IN_HOSPITAL row in D1, and only its type '1' diagnosis matches Main, so one
                // row is returned.
                Assert.Equal(1, rules.GetInHospitalPatDiagnosis(new IHDPatDiagnosisQry { strDeptCode = "D1", eDiagnosisType = Main }, ref lst));
                Assert.Equal("P1", lst[0].strPatientID);
                lst = new IHDPatDiagnosisList();
                // The out-of-hospital lookup by requesting doctor reaches P2 through its
                // MR_ON_LINE row and returns its single diagnosis.
                Assert.Equal(1, rules.GetOutHospitalPatDiagnosis(new IHDPatDiagnosisQry { strRequestDoctorId = "R1" }, ref lst));
                Assert.Equal("骨折", lst[0].strDiagDesc);
                IHDPatDiagCompList lstComp = new IHDPatDiagCompList();
                // The comparison lookup for visit 1 skips the visit 2 row and joins the group and
                // correspondence names from their dictionaries.
                Assert.Equal(1, rules.GetPatDiagCompList("P1", 1, ref lstComp));
                Assert.Equal("入出院诊断/G1/符合/C1/P1/1", string.Join("/", lstComp[0].strDiagCompGroupName, lstComp[0].strDiagCompGroupCode,
                    lstComp[0].strDiagCorrName, lstComp[0].strDiagCorrCode, lstComp[0].strPatientID, lstComp[0].nVisitID));
            }
        }

        /// <summary>
        /// Registers a visit, checks its insurance columns, rejects an incomplete visit, then looks
        /// visits up by patient and day and checks the first-visit answer for a visit without pay
        /// way.
        /// </summary>
        [Fact]
        public void ClinicMasterRules_registers_a_visit_and_finds_the_days_visits()
        {
            Db.Exec("delete from CLINIC_MASTER");
            using (ISession session = Db.Open())
            {
                ClinicMasterRules rules = new ClinicMasterRules(new ClinicMasterDAO(session));
                rules.SetValidate(new ClinicMasterValidate());
                Assert.Equal(1, rules.InsertClinlicMaster(new IHDClinicMaster { strPatientID = "P1", dtVisitDate = new DateTime(2026, 3, 2), nVisitNO = 5,
                    strName = "张三", nAge = 40, chPayWay = '1', dClinicFee = 5, dClinicCharge = 12.5, strVisitDept = "D1", nRegisterationStatus = 1,
                    strChargeType = "医保", strInsuranceType = "城镇", strInsuranceNo = "Y1" }));
                Assert.Equal(1, Count("CLINIC_MASTER", "CHARGE_TYPE = '医保' and INSURANCE_TYPE = '城镇' and INSURANCE_NO = 'Y1'"));
                // A visit with only patient and number, and no date, makes the insert throw
                // CIHDDBInvalidParamExp instead of writing a row.
                Assert.Throws<CIHDDBInvalidParamExp>(() => rules.InsertClinlicMaster(new IHDClinicMaster { strPatientID = "P1", nVisitNO = 6 }));
                IList<ModelMapping.ClinicMaster> lst = null;
                // The query time is 10:00 on the registration day while the visit was stored at
                // midnight, and it still matches, so the lookup goes by day. The next day's query
                // below returns 0.
                Assert.Equal(1, rules.GetClinicMaterInfo("P1", new DateTime(2026, 3, 2, 10, 0, 0), ref lst));
                // The entity visit number is decimal, hence 5m. Fee 5 and charge 12.5 come back as
                // written, and the char pay way '1' becomes the string "1".
                Assert.Equal(5m, lst[0].Id.VisitNo);
                Assert.Equal("5/12.5", lst[0].ClinicFee + "/" + lst[0].ClinicCharge);
                Assert.Equal("1", lst[0].PayWay);
                // Loading by the composite key of patient, visit date and number returns the same
                // row through the DAO directly.
                Assert.Equal("张三", new ClinicMasterDAO(session).load(new ModelMapping.ClinicMasterId { PatientId = "P1", VisitDate = new DateTime(2026, 3, 2), VisitNo = 5 }).Name);
                Assert.Equal(0, rules.GetClinicMaterInfo("P1", new DateTime(2026, 3, 3), ref lst));
                // A visit with no pay way stores none (Oracle stores '' as null), so it is no first visit.
                Assert.Equal(1, rules.InsertClinlicMaster(new IHDClinicMaster { strPatientID = "P2", dtVisitDate = new DateTime(2026, 3, 2), nVisitNO = 6 }));
                OutpToRegisterRules register = new OutpToRegisterRules(new OutpToRegisterDAO(session));
                register.SetValidate(new OutpToRegisterValidate());
                // n starts at -1 so the assertion proves IsFirstSeeDoctor wrote 0 into it; the
                // method also returns 0 for P2.
                int n = -1;
                Assert.Equal(0, register.IsFirstSeeDoctor("P2", ref n));
                Assert.Equal(0, n);
            }
        }

        /// <summary>
        /// Builds fresh rules over a new DAO on the given session with the validator attached.
        /// Tests call it once per operation, so no rules object outlives its session.
        /// </summary>
        private static FollowupVisitRules Followup(ISession session)
        {
            FollowupVisitRules rules = new FollowupVisitRules(new FollowupVisitDAO(session));
            rules.SetValidate(new FollowupVisitValidate());
            return rules;
        }

        /// <summary>
        /// Fetches two plan numbers, inserts a plan with each, updates one in a second session and
        /// lists them in a third.
        /// </summary>
        [Fact]
        public void FollowupVisitRules_numbers_inserts_updates_and_lists_plans()
        {
            Db.Exec("delete from FOLLOWUP_VISIT");
            string strNo1 = null, strNo2 = null;
            IHDFollowupVisitPlan plan = new IHDFollowupVisitPlan { strPatientId = "P1", nVisitNo = 2, strDeptCode = "D1",
                strPlanSubject = "复查", dtEnterDateTime = new DateTime(2026, 3, 2) };
            using (ISession session = Db.Open())
            {
                // Each fetch returns 1 and yields a numeric string. Two consecutive fetches give n
                // and then n + 1, so the two plans get distinct keys.
                Assert.Equal(1, Followup(session).FetchFollowupVisitPlanNo(ref strNo1));
                Followup(session).FetchFollowupVisitPlanNo(ref strNo2);
                Assert.Equal(long.Parse(strNo1) + 1, long.Parse(strNo2));
                plan.strPlanNo = strNo1;
                Assert.Equal(1, Followup(session).InsertFollowupVisitPlan(plan));
                Assert.Equal(1, Followup(session).InsertFollowupVisitPlan(new IHDFollowupVisitPlan { strPlanNo = strNo2, strPatientId = "P1", nVisitNo = 3,
                    strDeptCode = "D2", dtEnterDateTime = new DateTime(2026, 3, 1) }));
            }
            // The subject is changed on the object held outside the sessions, and a new session
            // writes it with UpdateFollowupVisitPlan.
            plan.strPlanSubject = "术后复查";
            using (ISession session = Db.Open())
                Assert.Equal(1, Followup(session).UpdateFollowupVisitPlan(plan));
            using (ISession session = Db.Open())
            {
                IHDFollowupVisitPlanList lst = null;
                // A patient-only query returns both plans, with the second fetched number first.
                // That plan has the earlier entry date and the higher number.
                Assert.Equal(2, Followup(session).GetFollowupVisitPlanList(new IHDFollowupVisitPlanQry { strPatientId = "P1" }, ref lst));
                Assert.Equal(strNo2, lst[0].strPlanNo);
                // Adding department D1 narrows the result to the first plan, which shows the
                // updated subject and visit number 2.
                Assert.Equal(1, Followup(session).GetFollowupVisitPlanList(new IHDFollowupVisitPlanQry { strPatientId = "P1", strDeptCode = "D1" }, ref lst));
                Assert.Equal("术后复查", lst[0].strPlanSubject);
                Assert.Equal(2, lst[0].nVisitNo);
            }
        }

        [Fact]
        public void FollowupVisitItemsRules_inserts_updates_and_deletes_a_plans_items()
        {
            Db.Exec("delete from FOLLOWUP_VISIT_ITEMS");
            using (ISession session = Db.Open())
            {
                FollowupVisitItemsRules rules = new FollowupVisitItemsRules(new FollowupVisitItemsDAO(session));
                rules.SetValidate(new FollowupVisitItemsValidate());
                // Item 1 is inserted with alert true and status '0', item 2 with alert false. The
                // raw read below shows the flag stored as '1'.
                Assert.Equal(1, rules.InsertFollowupVisitPlanItem(new IHDFollowupVisitPlanItem { strPlanNo = "F1", nPlanItemNo = 1, strPlanContent = "血常规",
                    bNeedMessageAlert = true, eFollowupVisitStatus = (IHDEnumFollowupVisitStatus)'0', strPatientId = "P1" }));
                Assert.Equal(1, rules.InsertFollowupVisitPlanItem(new IHDFollowupVisitPlanItem { strPlanNo = "F1", nPlanItemNo = 2, bNeedMessageAlert = false }));
                Assert.Equal("1/0", Scalar("select concat(MESSAGE_ALERT, '/', FOLLOWUP_VISIT_STATE) from FOLLOWUP_VISIT_ITEMS where PLAN_ITEM_NO = 1"));
                // Updating item 1 sets status '1', visit number 4 and a visit time with hours and
                // minutes, all of which the concat read returns.
                Assert.Equal(1, rules.UpdateFollowupVisitPlanItem(new IHDFollowupVisitPlanItem { strPlanNo = "F1", nPlanItemNo = 1,
                    eFollowupVisitStatus = (IHDEnumFollowupVisitStatus)'1', nVisitNo = 4, dtVisitDateTime = new DateTime(2026, 4, 1, 9, 30, 0) }));
                Assert.Equal("1/4/2026-04-01 09:30:00", Scalar("select concat(FOLLOWUP_VISIT_STATE, '/', VISIT_NO, '/', VISIT_DATE) from FOLLOWUP_VISIT_ITEMS where PLAN_ITEM_NO = 1"));
                // Item 2 is updated with only a visit number. Its alert flag still reads '0' and
                // its visit date stays empty.
                Assert.Equal(1, rules.UpdateFollowupVisitPlanItem(new IHDFollowupVisitPlanItem { strPlanNo = "F1", nPlanItemNo = 2, nVisitNo = 5 }));
                Assert.Equal("0/5/", Scalar("select concat(MESSAGE_ALERT, '/', VISIT_NO, '/', VISIT_DATE) from FOLLOWUP_VISIT_ITEMS where PLAN_ITEM_NO = 2"));
                // Deleting by plan number removes both items of F1 and returns 2.
                Assert.Equal(2, rules.DeleteFollowupVisitPlanItem("F1"));
            }
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from FOLLOWUP_VISIT_ITEMS")));
        }

        [Fact]
        public void OutpMrRules_inserts_outpatient_records()
        {
            Db.Exec("delete from OUTP_MR");
            using (ISession session = Db.Open())
            {
                OutpMrRules rules = new OutpMrRules(new OutpMrDAO(session));
                rules.SetValidate(new OutpMrValidate());
                // Two records of one visit differ by ordinal. InsertOutpMRs returns 2, and the
                // first one's illness and history columns are read back after the session is
                // disposed.
                IHDOutpMRList lst = new IHDOutpMRList();
                lst.Add(new IHDOutpMR { strPatientID = "P1", dtVisitDate = new DateTime(2026, 3, 2), nVisitNO = 5, nOrdinal = 1, strIllnessDesc = "咳嗽三天", strHistory = "无" });
                lst.Add(new IHDOutpMR { strPatientID = "P1", dtVisitDate = new DateTime(2026, 3, 2), nVisitNO = 5, nOrdinal = 2, strDiagDesc = "上感" });
                Assert.Equal(2, rules.InsertOutpMRs(lst));
            }
            Assert.Equal("咳嗽三天/无", Scalar("select concat(ILLNESS_DESC, '/', MED_HISTORY) from OUTP_MR where ORDINAL = 1"));
        }

        /// <summary>
        /// Builds prescription rules in the same way as Followup. The DAO and validator names are
        /// qualified to take the IHDDiagTreatAdmin versions.
        /// </summary>
        private static OutpPrescRules Presc(ISession session)
        {
            OutpPrescRules rules = new OutpPrescRules(new DataDeal.IHDDiagTreatAdmin.OutpPrescDAO(session));
            rules.SetValidate(new DataDeal.IHDDiagTreatAdmin.OutpPrescValidate());
            return rules;
        }

        [Fact]
        public void OutpPrescRules_inserts_updates_and_deletes_prescription_items()
        {
            Db.Exec("delete from OUTP_PRESC");
            // Item 1 carries class 'A', amount 2 and charges 12.4. Item 2, added with it, has only
            // its serial and item numbers.
            IHDOutpPresc presc = new IHDOutpPresc { strSerialNO = "S1", nItemNO = 1, nVisitNO = 5, dtVisitDate = new DateTime(2026, 3, 2),
                eChargeItemClass = (IHDEnumChargeItemClass)'A', strDrugCode = "D001", strDrugName = "阿莫西林", dAmount = 2, dCharges = 12.4 };
            using (ISession session = Db.Open())
                Assert.Equal(2, Presc(session).InsertOutpPrescs(new IHDOutpPrescList { presc, new IHDOutpPresc { strSerialNO = "S1", nItemNO = 2 } }));
            // The amount is raised to 3 on the same object and written in a new session. The read
            // shows AMOUNT as 3.000 and CHARGES as 12.40, the columns' fixed decimal places, with
            // the class stored as 'A'.
            presc.dAmount = 3;
            using (ISession session = Db.Open())
                Assert.Equal(1, Presc(session).UpdateOutpPresc(presc));
            Assert.Equal("A/3.000/12.40", Scalar("select concat(ITEM_CLASS, '/', AMOUNT, '/', CHARGES) from OUTP_PRESC where ITEM_NO = 1"));
            // Deleting S1 item 2 leaves item 1, so the count is 1.
            using (ISession session = Db.Open())
                Assert.Equal(1, Presc(session).DeleteOutpPresc("S1", 2));
            Assert.Equal(1L, Convert.ToInt64(Scalar("select count(*) from OUTP_PRESC")));
        }

        /// <summary>
        /// Builds treatment rules in the same way as Followup.
        /// </summary>
        private static OutpTreatRecRules Treat(ISession session)
        {
            OutpTreatRecRules rules = new OutpTreatRecRules(new OutpTreatRecDAO(session));
            rules.SetValidate(new OutpTreatRecValidate());
            return rules;
        }

        [Fact]
        public void OutpTreatRecRules_inserts_updates_lists_and_deletes_treatments()
        {
            Db.Exec("delete from OUTP_TREAT_REC");
            // The visit time carries hours and minutes. The inserts and the later GetOutpTreats
            // use this exact value.
            DateTime dtVisit = new DateTime(2026, 3, 2, 8, 15, 0);
            IHDOutpTreat treat = new IHDOutpTreat { strSerialNO = "S1", nItemNO = 1, dtVisitDate = dtVisit, nVisitNO = 5,
                eClinicItemClass = (IHDEnumClinicItemClass)'E', strItemName = "换药", nAmount = 1, dCharges = 8 };
            using (ISession session = Db.Open())
                Assert.Equal(2, Treat(session).InsertOutpTreatList(new IHDOutpTreatList { treat,
                    new IHDOutpTreat { strSerialNO = "S1", nItemNO = 2, dtVisitDate = dtVisit, nVisitNO = 5, strItemName = "注射" } }));
            treat.nAmount = 2;
            using (ISession session = Db.Open())
                Assert.Equal(1, Treat(session).UpdateOutpTreats(treat));
            using (ISession session = Db.Open())
            {
                IHDOutpTreatList lst = null;
                // Reading by visit date and number returns both items with item 1 first. Item 1
                // shows the updated amount 2, and item 2, inserted without a class, reads back a
                // null class.
                Assert.Equal(2, Treat(session).GetOutpTreats(dtVisit, 5, ref lst));
                Assert.Equal((IHDEnumClinicItemClass)'E', lst[0].eClinicItemClass);
                Assert.Equal(2, lst[0].nAmount);
                Assert.Null(lst[1].eClinicItemClass);
                // Removing item 1 by serial and item number leaves only the second item's name in
                // the table.
                Assert.Equal(1, Treat(session).DeleteOutpTreat("S1", 1));
            }
            Assert.Equal("注射", Scalar("select ITEM_NAME from OUTP_TREAT_REC"));
        }

        [Fact]
        public void IHDFollowupVisitPlanRules_lists_plans_with_their_items()
        {
            // Seeds two plans for P1, with items only under F1. Both items have state '1' and
            // alert flags '1' and '0'.
            Db.Exec("delete from FOLLOWUP_VISIT", "delete from FOLLOWUP_VISIT_ITEMS",
                "insert into FOLLOWUP_VISIT (PLAN_NO, PATIENT_ID, VISIT_NO, DEPT_CODE, ENTER_DATE) values ('F1', 'P1', 2, 'D1', '2026-03-01')",
                "insert into FOLLOWUP_VISIT (PLAN_NO, PATIENT_ID, VISIT_NO, DEPT_CODE, ENTER_DATE) values ('F2', 'P1', 3, 'D1', '2026-03-02')",
                "insert into FOLLOWUP_VISIT_ITEMS (PLAN_NO, PLAN_ITEM_NO, PLAN_CONTENT, MESSAGE_ALERT, FOLLOWUP_VISIT_STATE) values ('F1', 1, '血常规', '1', '1')",
                "insert into FOLLOWUP_VISIT_ITEMS (PLAN_NO, PLAN_ITEM_NO, PLAN_CONTENT, MESSAGE_ALERT, FOLLOWUP_VISIT_STATE) values ('F1', 2, '胸片', '0', '1')");
            using (ISession session = Db.Open())
            {
                IHDFollowupVisitPlanRules rules = new IHDFollowupVisitPlanRules(new IHDFollowupVisitPlanDAO(session));
                rules.SetValidate(new IHDFollowupVisitPlanValidate());
                IHDFollowupVisitPlanList lst = null;
                // The count is of plans, 2, and each plan is loaded with its item list. F1's items
                // come in item order, and the '1' and '0' flags map to true and false.
                Assert.Equal(2, rules.GetFollowupVisitPlanAndItemList(new IHDFollowupVisitPlanQry { strPatientId = "P1" }, ref lst));
                IHDFollowupVisitPlanItemList items = lst[0].clsListFollowupVisitPlanItem;
                Assert.Equal("血常规,胸片", string.Join(",", items.Select(x => x.strPlanContent)));
                Assert.Equal(new bool?[] { true, false }, items.Select(x => x.bNeedMessageAlert));
                Assert.Equal((IHDEnumFollowupVisitStatus)'1', items[0].eFollowupVisitStatus);
                Assert.Equal(items[0].eFollowupVisitStatus, items[1].eFollowupVisitStatus);
                // F2 has no item rows yet still gets a one-element item list whose content is
                // null, so an empty item list does not mark a plan without items.
                Assert.Null(lst[1].clsListFollowupVisitPlanItem[0].strPlanContent);
            }
        }

        [Fact]
        public void IHDClinicRecDAO_reads_the_visits_of_its_query()
        {
            Db.Exec("delete from CLINIC_MASTER", "delete from DEPT_DICT", "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D1', '内科')",
                "insert into CLINIC_MASTER (PATIENT_ID, VISIT_DATE, VISIT_NO, NAME, AGE, VISIT_DEPT, CHARGE_TYPE) values ('P1', '2026-03-02', 5, '张三', 40, 'D1', '自费')");
            using (ISession session = Db.Open())
            {
                IHDClinicRecList lst = null;
                // Load runs the given SQL and maps the selected columns into clinic records, with
                // the department name taken from the DEPT_DICT join.
                Assert.Equal(1, new IHDClinicRecDAO(session).Load("select T1.Registering_Date,T1.Visit_Date,T1.Age,T1.Serial_No,T1.Visit_No,T1.Charge_Type,"
                    + "T2.Dept_Name,T1.Identity,T1.Insurance_Type,T1.Name,T1.Patient_Id,T1.Sex,T1.Visit_Dept,T1.Doctor,T1.Clinic_Type"
                    + " from Clinic_Master T1, Dept_Dict T2 where T1.Visit_Dept = T2.Dept_Code", ref lst));
                // The visit date is a nullable DateTime, hence .Value before formatting.
                Assert.Equal("P1/2026-03-02/5/40/张三/内科/自费", string.Join("/", lst[0].strPatientID, lst[0].dtVisitDate.Value.ToString("yyyy-MM-dd"),
                    lst[0].nVisitNO, lst[0].nAge, lst[0].strName, lst[0].strDeptName, lst[0].strChargeType));
            }
        }

        [Fact]
        public void LANNEVELClinicRecRules_finds_visits_with_or_without_their_department()
        {
            // P1 and P2 share doctor and visit time, but P2's department X9 has no DEPT_DICT row.
            // P3 has no doctor but has a returned date.
            Db.Exec("delete from CLINIC_MASTER", "delete from DEPT_DICT", "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D1', '内科')",
                "insert into CLINIC_MASTER (PATIENT_ID, VISIT_DATE, VISIT_NO, NAME, VISIT_DEPT, DOCTOR) values ('P1', '2026-03-02 08:00:00', 5, '张三', 'D1', '李医生')",
                "insert into CLINIC_MASTER (PATIENT_ID, VISIT_DATE, VISIT_NO, NAME, VISIT_DEPT, DOCTOR) values ('P2', '2026-03-02 08:00:00', 6, '李四', 'X9', '李医生')",
                "insert into CLINIC_MASTER (PATIENT_ID, VISIT_DATE, VISIT_NO, NAME, VISIT_DEPT, RETURNED_DATE) values ('P3', '2026-03-02 08:00:00', 7, '王五', 'D1', '2026-03-02')");
            using (ISession session = Db.Open())
            {
                LANNEVELClinicRecRules rules = new LANNEVELClinicRecRules(new LANNEVELClinicRecDAO(session));
                rules.SetValidate(new LANNEVELClinicRecValidate());
                LANNEVELClinicRecList lst = null;
                // Doctor and visit time match P1 and P2, and both come back. P2 has an empty
                // department name, so a visit is not dropped when its department is missing from
                // the dictionary.
                Assert.Equal(2, rules.GetClinicRecords(new LANNEVELClinicRecQry { strDoctor = "李医生", dtVisitDate = new DateTime(2026, 3, 2, 8, 0, 0), bSearchReturned = false }, ref lst));
                Assert.Equal("内科,", string.Join(",", lst.Select(x => x.strDeptName)));
                // Searching by visit number 7 with returned visits included finds P3.
                Assert.Equal(1, rules.GetClinicRecords(new LANNEVELClinicRecQry { nVisitNO = 7, bSearchReturned = true }, ref lst));
            }
        }

        [Fact]
        public void IHDOutpMRDAO_and_LANNEVELOutpMRRules_read_records_with_the_patients_sex()
        {
            Db.Exec("delete from OUTP_MR", "delete from PAT_MASTER_INDEX", "insert into PAT_MASTER_INDEX (PATIENT_ID, SEX) values ('P1', '男')",
                "insert into OUTP_MR (VISIT_DATE, VISIT_NO, ORDINAL, PATIENT_ID, DOCTOR, DIAG_DESC) values ('2026-03-02 08:00:00', 5, 1, 'P1', '李医生', '上感')",
                "insert into OUTP_MR (VISIT_DATE, VISIT_NO, ORDINAL, PATIENT_ID, DOCTOR) values ('2026-03-03', 1, 1, 'P1', '王医生')");
            using (ISession session = Db.Open())
            {
                IHDOutpMRList lst = null;
                // IHDOutpMRDAO.Load takes HQL that selects the record entity together with the
                // patient's sex, and it maps both records of P1.
                Assert.Equal(2, new IHDOutpMRDAO(session).Load("select T1, T2.Sex from OutpMr T1, PatMasterIndex T2 where T1.PatientId = T2.PatientId", ref lst));
                LANNEVELOutpMRRules rules = new LANNEVELOutpMRRules(new LANNEVELOutpMRDAO(session));
                rules.SetValidate(new LANNEVELOutpMRValidate());
                LANNEVELOutpMRList lstMR = null;
                // The LANNEVEL query by patient, full visit time and number picks only the first
                // record and adds the sex from PAT_MASTER_INDEX.
                Assert.Equal(1, rules.GetOutpMRs(new LANNEVELOutpMRQry { strPatientID = "P1", dtVisitDate = new DateTime(2026, 3, 2, 8, 0, 0), nVisitNO = 5 }, ref lstMR));
                Assert.Equal("上感/男/李医生/1", string.Join("/", lstMR[0].strDiagDesc, lstMR[0].strSex, lstMR[0].strDoctor, lstMR[0].nOrdinal));
            }
        }

        [Fact]
        public void IHDOutpPrescDAO_reads_prescriptions_with_their_dispensary()
        {
            Db.Exec("delete from OUTP_PRESC", "delete from DRUG_STORAGE_DEPT", "insert into DRUG_STORAGE_DEPT (STORAGE_CODE, STORAGE_NAME) values ('Y1', '西药房')",
                "insert into OUTP_PRESC (SERIAL_NO, ITEM_NO, VISIT_NO, ITEM_CLASS, DRUG_NAME, AMOUNT, CHARGES, DISPENSARY) values ('S1', 1, 5, 'A', '阿莫西林', 2, 12.4, 'Y1')");
            using (ISession session = Db.Open())
            {
                IHDOutpPrescList lst = null;
                // The SQL joins the dispensary code to DRUG_STORAGE_DEPT, and the storage name
                // becomes strDispensaryName. The stored class 'A' maps back to the charge item
                // enum.
                Assert.Equal(1, new IHDOutpPrescDAO(session).Load("select p.VISIT_DATE, p.VISIT_NO, p.SERIAL_NO, p.PRESC_NO, p.ITEM_CLASS, p.DRUG_CODE, p.DRUG_NAME,"
                    + " p.DRUG_SPEC, p.FIRM_ID, p.UNITS, p.AMOUNT, p.DOSAGE, p.ADMINISTRATION, p.FREQUENCY, p.PROVIDED_INDICATOR, p.COSTS, p.CHARGES,"
                    + " p.CHARGE_INDICATOR, p.DISPENSARY, p.DOSAGE_UNITS, p.PRESC_ID, p.REPETITION, p.MENO, p.PRESC_CLASS, p.ITEM_NO, d.STORAGE_CODE,"
                    + " d.STORAGE_NAME, d.STORAGE_TYPE, d.UPPER_STORAGE_CODE from OUTP_PRESC p, DRUG_STORAGE_DEPT d where p.DISPENSARY = d.STORAGE_CODE", ref lst));
                Assert.Equal("S1/1/阿莫西林/2/12.4/西药房", string.Join("/", lst[0].strSerialNO, lst[0].nItemNO, lst[0].strDrugName, lst[0].dAmount, lst[0].dCharges, lst[0].strDispensaryName));
                Assert.Equal((IHDEnumChargeItemClass)'A', lst[0].eChargeItemClass);
            }
        }

        [Fact]
        public void OutpOrdersDAO_saves_loads_and_reads_single_values()
        {
            Db.Exec("delete from OUTP_ORDERS");
            using (ISession session = Db.Open())
            {
                // Exercises the DAO's generic calls: Save, an HQL Load into one object, a
                // single-value ExecSql and FetchNewID.
                OutpOrdersDAO dao = new OutpOrdersDAO(session);
                Assert.Equal(1, dao.Save(new IHDOutpOrder { strSerialNO = "S1", strPatientID = "P1", nVisitNO = 5, dtVisitDate = new DateTime(2026, 3, 2), strDoctor = "李医生" }));
                IHDOutpOrder order = null;
                Assert.Equal(1, dao.Load("from OutpOrders t where t.PatientId = 'P1'", ref order));
                Assert.Equal("S1/5/李医生", string.Join("/", order.strSerialNO, order.nVisitNO, order.strDoctor));
                string strDoctor = null;
                Assert.Equal(1, dao.ExecSql("select DOCTOR from OUTP_ORDERS where SERIAL_NO = 'S1'", ref strDoctor));
                Assert.Equal("李医生", strDoctor);
                int nID = 0;
                // FetchNewID runs the given SQL and returns its number. The one order has visit 5,
                // so max + 1 gives 6.
                Assert.Equal(1, dao.FetchNewID("select max(VISIT_NO) + 1 from OUTP_ORDERS", ref nID));
                Assert.Equal(6, nID);
            }
        }

        [Fact]
        public void IHDOutpPrescStorageRules_finds_the_dispensaries_of_a_charge_type()
        {
            // Charge type 自费 points to storage type M. Y2 and Y1 are of type M, and Y3 is not.
            Db.Exec("delete from DRUG_STORAGE_DEPT", "delete from CHARGE_TYPE_DICT",
                "insert into CHARGE_TYPE_DICT (CHARGE_TYPE_CODE, CHARGE_TYPE_NAME, STORAGE_TYPE) values ('1', '自费', 'M')",
                "insert into DRUG_STORAGE_DEPT (STORAGE_CODE, STORAGE_NAME, STORAGE_TYPE) values ('Y2', '中药房', 'M')",
                "insert into DRUG_STORAGE_DEPT (STORAGE_CODE, STORAGE_NAME, STORAGE_TYPE) values ('Y1', '西药房', 'M')",
                "insert into DRUG_STORAGE_DEPT (STORAGE_CODE, STORAGE_NAME, STORAGE_TYPE) values ('Y3', '急诊药房', 'E')");
            using (ISession session = Db.Open())
            {
                IHDOutpPrescStorageRules rules = new IHDOutpPrescStorageRules(new IHDOutpPrescStorageDAO(session));
                rules.SetValidate(new IHDOutpPrescStorageValidate());
                IHDOutpPrescStorageList lst = null;
                // Searching by the charge type name returns the two type M storages, Y1 before Y2,
                // although Y2 was inserted first.
                Assert.Equal(2, rules.SearchOutpPrescStorage("自费", ref lst));
                Assert.Equal("Y1/西药房/M,Y2/中药房/M", string.Join(",", lst.Select(x => x.strStorageCode + "/" + x.strStorageName + "/" + x.strStorageType)));
            }
        }

        /// <summary>
        /// Builds medical record rules in the same way as Followup.
        /// </summary>
        private static OutPatMedrecRules Medrec(ISession session)
        {
            OutPatMedrecRules rules = new OutPatMedrecRules(new OutPatMedrecDAO(session));
            rules.SetValidate(new OutPatMedrecValidate());
            return rules;
        }

        [Fact]
        public void OutPatMedrecRules_keeps_records_and_templates()
        {
            Db.Exec("delete from OUTP_MEDREC", "delete from DISEASE_DICT");
            // Two records for P1, with outpatient ids 7 and 8, and one template for department D1
            // are saved. The result of record 7 is then updated in a new session.
            IHDOutpMedrec rec = new IHDOutpMedrec { strPatientId = "P1", nOutpId = 7, dtVisitDate = new DateTime(2026, 3, 2), strSymptom = "发热", strDoctor = "李医生" };
            IHDDiseaseDict templet = new IHDDiseaseDict { strDeptCode = "D1", strDisease = "感冒", strSymptom = "发热" };
            using (ISession session = Db.Open())
            {
                Assert.Equal(1, Medrec(session).SavePatMedrec(rec));
                Assert.Equal(1, Medrec(session).SavePatMedrec(new IHDOutpMedrec { strPatientId = "P1", nOutpId = 8 }));
                Assert.Equal(1, Medrec(session).SaveMedrecTemplet(templet));
            }
            rec.strResult = "退热";
            using (ISession session = Db.Open())
                Assert.Equal(1, Medrec(session).UpdatePatMedrec(rec));
            using (ISession session = Db.Open())
            {
                IHDOutpMedrec found = new IHDOutpMedrec();
                // The lookup by patient and outpatient id 7 returns the symptom as saved, the
                // result added by the update, and the doctor.
                Assert.Equal(1, Medrec(session).GetPatMedrec("P1", 7, ref found));
                Assert.Equal("发热/退热/李医生", found.strSymptom + "/" + found.strResult + "/" + found.strDoctor);
                IHDOutpMedrecList lst = new IHDOutpMedrecList();
                // The patient list holds both records, including the bare one with id 8.
                Assert.Equal(2, Medrec(session).GetPatMedrecList("P1", ref lst));
                // clsDiseaseDict holds the new symptom, strSymptom the one to replace.
                Assert.Equal(1, Medrec(session).UpdateMedrecTemplet(new IHDDiseaseDict { strDeptCode = "D1", strDisease = "感冒", strSymptom = "咳嗽" }, "发热"));
                IHDDiseaseDictList lstTemplet = null;
                // The D1 template list shows the replaced symptom. Deleting the entry that was
                // read back leaves DISEASE_DICT empty, as the count after the session shows.
                Assert.Equal(1, Medrec(session).GetMedrecTemplets("D1", ref lstTemplet));
                Assert.Equal("咳嗽", lstTemplet[0].strSymptom);
                Assert.Equal(1, Medrec(session).DeleteMedrecTemplet(lstTemplet[0]));
            }
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from DISEASE_DICT")));
        }

        [Fact]
        public void OutpPrescClassRules_lists_the_prescription_classes()
        {
            // Class 1 has a null memo and class 2 has a memo. The test picks class 2 with Single,
            // so it does not rely on list order.
            Db.Exec("delete from OUTP_PRESC_CLASS", "insert into OUTP_PRESC_CLASS (PRESC_CLASS, PRESC_NAME, PRESC_ALIAS, MEMO) values ('1', '普通处方', '普', null)",
                "insert into OUTP_PRESC_CLASS (PRESC_CLASS, PRESC_NAME, PRESC_ALIAS, MEMO) values ('2', '急诊处方', '急', '红色')");
            using (ISession session = Db.Open())
            {
                OutpPrescClassRules rules = new OutpPrescClassRules(new OutpPrescClassDAO(session));
                rules.SetValidate(new OutpPrescClassValidate());
                IHDOutpPrescClassList lst = new IHDOutpPrescClassList();
                Assert.Equal(2, rules.GetOutpPrescClass(ref lst));
                IHDOutpPrescClass cls = lst.Single(x => x.strPrescClass == "2");
                Assert.Equal("急诊处方/急/红色", cls.strPrescName + "/" + cls.strPrescAlias + "/" + cls.strMemo);
            }
        }

        [Fact]
        public void OutpOrderDescRules_saves_and_finds_a_visits_order_description()
        {
            Db.Exec("delete from OUTP_ORDER_DESC");
            // The visit time includes seconds. GetOutpOrderDesc is called with this same value and
            // visit number 5, and it reads back patient, doctor, indicator 1 and flag '0'.
            DateTime dtVisit = new DateTime(2026, 3, 2, 9, 5, 3);
            using (ISession session = Db.Open())
            {
                OutpOrderDescRules rules = new OutpOrderDescRules(new OutpOrderDescDAO(session));
                rules.SetValidate(new OutpOrderDescValidate());
                Assert.Equal(1, rules.InsertOutpOrderDesc(new IHDTBDOutpOrderDesc { dtVisitDate = dtVisit, nVisitNO = 5, strPatientID = "P1",
                    strOrderedByDoctor = "李医生", nPrescIndicator = 1, strWFlag = "0" }));
                IHDTBDOutpOrderDesc desc = null;
                Assert.Equal(1, rules.GetOutpOrderDesc(dtVisit, 5, ref desc));
                Assert.Equal("P1/李医生/1/0", string.Join("/", desc.strPatientID, desc.strOrderedByDoctor, desc.nPrescIndicator, desc.strWFlag));
            }
        }

        [Fact]
        public void OutpDoctorPrescItemsDAO_saves_and_loads_prescription_items()
        {
            Db.Exec("delete from OUTP_DOCTOR_PRESC_ITEMS");
            using (ISession session = Db.Open())
            {
                OutpDoctorPrescItemsDAO dao = new OutpDoctorPrescItemsDAO(session);
                // One item is saved with SaveList, which returns 1. It is then loaded in a new
                // session by HQL on the key's visit number, and the fractional dose 0.5 and cost
                // 24.8 come back unchanged.
                Assert.Equal(1, dao.SaveList(new IHDTBDOutpDoctorPrescItemsList { new IHDTBDOutpDoctorPrescItems { dtVisitDate = new DateTime(2026, 3, 2),
                    nVisitNO = 5, nItemNO = 1, nItemSubNO = 1, strPhamName = "阿莫西林", dPerAmount = 0.5, strPUnit = "g", nDays = 3, nAmount = 2, strNUnit = "盒", dCosts = 24.8 } }));
            }
            using (ISession session = Db.Open())
            {
                IHDTBDOutpDoctorPrescItemsList lst = null;
                Assert.Equal(1, new OutpDoctorPrescItemsDAO(session).Load("from OutpDoctorPrescItems t where t.Id.VisitNo = 5", ref lst));
                Assert.Equal("阿莫西林/0.5/g/3/2/盒/24.8", string.Join("/", lst[0].strPhamName, lst[0].dPerAmount, lst[0].strPUnit, lst[0].nDays,
                    lst[0].nAmount, lst[0].strNUnit, lst[0].dCosts));
            }
        }

        [Fact]
        public void OutpToRegisterRules_reads_registrations_prices_and_insurance_and_marks_a_visit_seen()
        {
            // Visit 5 is seeded with today's date, because the calls below pass DateTime.Today. An
            // older visit 2 of the same patient, in D2, feeds the history and billing queries.
            string strToday = DateTime.Today.ToString("yyyy-MM-dd");
            Db.Exec("delete from CLINIC_MASTER", "delete from PAT_MASTER_INDEX", "delete from CLINIC_TYPE_DICT", "delete from OUTP_PREPAY_RCPT",
                "delete from OUTP_ORDER_DESC", "delete from OUTP_BILL_ITEMS", "delete from CLINIC_PRICE", "delete from DEPT_CLINIC_PRICE",
                "delete from SPECIAL_REGIST_PRICE", "delete from INSURANCE_ACCOUNTS",
                "insert into CLINIC_MASTER (PATIENT_ID, VISIT_DATE, VISIT_NO, NAME, SEX, AGE, VISIT_DEPT, OUTP_ID, PAY_WAY, REGISTRATION_STATUS, CLINIC_FEE)"
                + " values ('P1', '" + strToday + "', 5, '张三', '男', 40, 'D1', 12, '1', 1, 5)",
                "insert into CLINIC_MASTER (PATIENT_ID, VISIT_DATE, VISIT_NO, VISIT_DEPT, OUTP_ID) values ('P1', '2026-01-02', 2, 'D2', 9)",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, BIRTH_PLACE, DATE_OF_BIRTH, CHARGE_TYPE, INP_NO, CARD_STATUS, RUNDCODE)"
                + " values ('P1', '北京', '1986-05-01', '自费', 'I9', '1', 'R7')",
                "insert into CLINIC_TYPE_DICT (CLINIC_TYPE, SERIAL_NO, PRICE, CLINIC_PRICE, REG_CLASS, REG_RCPT_CLASS, REG_CODE, CLINIC_SPEC, REG_SPEC, ADDFEE_FLAG)"
                + " values ('普通门诊', 1, 5, 10, '1', '2', 'G01', '主任', '次', 'Y')",
                "insert into OUTP_PREPAY_RCPT (RCPT_NO, PATIENT_ID, AMOUNT, TRANSACT_TYPE) values ('R1', 'P1', 100, '交款')",
                "insert into OUTP_PREPAY_RCPT (RCPT_NO, PATIENT_ID, AMOUNT, TRANSACT_TYPE) values ('R2', 'P1', 30, '作废')",
                "insert into OUTP_ORDER_DESC (VISIT_DATE, VISIT_NO, PATIENT_ID) values ('2026-01-02', 2, 'P1')",
                "insert into OUTP_BILL_ITEMS (VISIT_DATE, VISIT_NO, ITEM_NO, CHARGES) values ('2026-01-02', 2, 1, 12.5)",
                "insert into OUTP_BILL_ITEMS (VISIT_DATE, VISIT_NO, ITEM_NO, CHARGES) values ('2026-01-02', 2, 2, 7.5)",
                "insert into CLINIC_PRICE (CHARGE_TYPE, PRICE) values ('自费', 3)",
                "insert into DEPT_CLINIC_PRICE (DEPT_CODE, CHARGE_TYPE, PRICE) values ('D1', '自费', 4)",
                "insert into SPECIAL_REGIST_PRICE (CLINIC_TYPE, CHARGE_TYPE, CLINIC_PRICE, PRICE) values ('普通门诊', '军人', 10, 2)",
                "insert into INSURANCE_ACCOUNTS (INSURANCE_NO, PATIENT_ID, INSURANCE_TYPE) values ('I1', 'P1', '医保')");
            using (ISession session = Db.Open())
            {
                OutpToRegisterRules rules = new OutpToRegisterRules(new OutpToRegisterDAO(session));
                rules.SetValidate(new OutpToRegisterValidate());
                IHDClinicMaster visit = new IHDClinicMaster { strPatientID = "P1", dtVisitDate = DateTime.Today, nVisitNO = 5, strVisitDept = "D1" };
                IHDPatAndClinicMaster pat = null;
                // Combines today's visit 5 with the patient index: name and age come from
                // CLINIC_MASTER, and birth place, charge type and inpatient number come from
                // PAT_MASTER_INDEX.
                Assert.Equal(1, rules.GetClinicMasterState(visit, new IHDPatMasterIndex { strPatientID = "P1" }, ref pat));
                Assert.Equal("张三/40/北京/自费/I9", string.Join("/", pat.strName, pat.nAge, pat.strBitrhPlace, pat.strChargeType, pat.strInpuNO));
                IHDClinicMasterList lstVisit = new IHDClinicMasterList();
                // Department D1 yields only visit 5, since visit 2 is in D2. Sex, outpatient id
                // 12, pay way '1' and fee 5 come from that row.
                Assert.Equal(1, rules.GetClinicMasterInfoList("D1", ref lstVisit));
                session.Flush();
                Assert.Equal("男/12/1/5", string.Join("/", lstVisit[0].strSex, lstVisit[0].nOutpId, lstVisit[0].chPayWay, lstVisit[0].dClinicFee));
                int n = 0;
                // P1 has outpatient ids 12 and 9, and the result is the larger one, 12.
                Assert.Equal(1, rules.GetMaxOutPatientCode("P1", ref n));
                Assert.Equal(12, n);
                // P1's visit 5 has pay way '1'. Here the method returns 1 and sets n to 1.
                Assert.Equal(1, rules.IsFirstSeeDoctor("P1", ref n));
                Assert.Equal(1, n);
                string strStatus = null, strRuncode = null;
                Assert.Equal(1, rules.GetPatCardStatus("P1", ref strStatus, ref strRuncode));
                Assert.Equal("1/R7", strStatus + "/" + strRuncode);
                double d = 0, d2 = 0;
                // The prepay receipts are 100 of type 交款 and 30 of type 作废, and the result is 100.
                // The 30 row is therefore neither added (which would give 130) nor subtracted
                // (which would give 70).
                Assert.Equal(1, rules.GetOutpPrepayRcpt("P1", ref d));
                Assert.Equal(100, d);
                // Bill items of 12.5 and 7.5 belong to visit 2, which has an OUTP_ORDER_DESC row
                // for P1, and they sum to 20.
                Assert.Equal(1, rules.GetOutpBillCharge("P1", ref d));
                Assert.Equal(20, d);
                // The clinic type's CLINIC_PRICE column, 10, is returned here, not its PRICE, 5.
                Assert.Equal(1, rules.GetIndagationPrice("普通门诊", ref d));
                Assert.Equal(10, d);
                // The price by charge type 自费 from CLINIC_PRICE is 3. Below, the department price
                // for D1 and 自费 from DEPT_CLINIC_PRICE is 4.
                Assert.Equal(1, rules.GetOutpatientPrice("自费", ref d));
                Assert.Equal(3, d);
                Assert.Equal(1, rules.GetSpecialDepthPrice("D1", "自费", ref d));
                Assert.Equal(4, d);
                // Both prices of the special row for the clinic type and 军人 come back:
                // CLINIC_PRICE 10 first, then PRICE 2.
                Assert.Equal(1, rules.GetArmyHealthCareReformPrice("普通门诊", "军人", ref d, ref d2));
                Assert.Equal("10/2", d + "/" + d2);
                char ch = ' ';
                // The ADDFEE_FLAG value 'Y' is read as a char.
                Assert.Equal(1, rules.GetExtraCharge("普通门诊", ref ch));
                Assert.Equal('Y', ch);
                IHDTBClinicTypeDict typeDict = new IHDTBClinicTypeDict();
                // The price info carries CLINIC_PRICE 10 along with the registration class,
                // receipt class, code and spec columns.
                Assert.Equal(1, rules.GetClinicPriceInfo("普通门诊", ref typeDict));
                Assert.Equal("10/1/2/G01/次", string.Join("/", typeDict.dClinicPrice, typeDict.strRegClass, typeDict.strRegRcptClass, typeDict.strRegCode, typeDict.strRegSpec));
                IHDRegisterInfo info = new IHDRegisterInfo();
                // The register info carries PRICE 5 instead, together with the two class codes as
                // chars and the clinic spec.
                Assert.Equal(1, rules.GetRegisterInfo("普通门诊", ref info));
                Assert.Equal("5/1/2/主任", string.Join("/", info.dPrice, info.chRegClass, info.chRegRpiClass, info.strClinicSpec));
                IHDTBClinicTypeDictList lstType = new IHDTBClinicTypeDictList();
                Assert.Equal(1, rules.GetClinicTypeDict(ref lstType));
                Assert.Equal("1/普通门诊/5", string.Join("/", lstType[0].nSerialNO, lstType[0].strClinicType, lstType[0].dPrice));
                IHDInsuranceAccountsList lstIns = new IHDInsuranceAccountsList();
                Assert.Equal(1, rules.GetInsuranceInfoList("P1", ref lstIns));
                Assert.Equal("I1/医保", lstIns[0].InsuranceNo + "/" + lstIns[0].InsuranceType);
            }
            using (ISession session = Db.Open())
            {
                OutpToRegisterRules rules = new OutpToRegisterRules(new OutpToRegisterDAO(session));
                rules.SetValidate(new OutpToRegisterValidate());
                IHDClinicMaster visit = new IHDClinicMaster { strPatientID = "P1", dtVisitDate = DateTime.Today, nVisitNO = 5 };
                // A fresh session updates visit 5 with a doctor's name. Afterwards
                // REGISTRATION_STATUS reads 3, up from the seeded 1, and DOCTOR holds the name.
                Assert.Equal(1, rules.UpdateClinicMasterState("王医生", visit));
            }
            Assert.Equal("3/王医生", Scalar("select concat(REGISTRATION_STATUS, '/', DOCTOR) from CLINIC_MASTER where VISIT_NO = 5"));
        }

        [Fact]
        public void OutpBillItemDAO_keeps_bill_items_order_descriptions_and_the_doctors_assistant_rows()
        {
            // One price row is seeded for GetItemCosts, and the other tables start empty.
            Db.Exec("delete from OUTP_BILL_ITEMS", "delete from OUTP_ORDER_DESC", "delete from OUTP_DOCTOR_ASSISTANT", "delete from OUTP_PRICE_INFO",
                "insert into OUTP_PRICE_INFO (ITEM_CLASS, ITEM_CODE, ITEM_SPEC, UNITS, PRICE, PERFORMANCE_BY, CLASS_ON_OUTP_RCPT) values ('C', 'X01', '次', '次', 6.5, 'D1', 'J')");
            DateTime dt = new DateTime(2026, 3, 2);
            IHDTBDOutpBillItems item = new IHDTBDOutpBillItems { dtVisitDate = dt, nVisitNO = 5, nItemNO = 1, strItemName = "血常规", dAmount = 1, dCharge = 20, strRcptNo = "R1" };
            using (ISession session = Db.Open())
            {
                OutpBillItemDAO dao = new OutpBillItemDAO(session);
                // Saves two bill items for visit 5: item 1 with name, charge 20 and receipt R1,
                // and item 2 with only its charge.
                Assert.Equal(2, dao.SaveList(new IHDTBDOutpBillItemsList { item, new IHDTBDOutpBillItems { dtVisitDate = dt, nVisitNO = 5, nItemNO = 2, dCharge = 5 } }));
                // The temp bill item and the temp order description go into the same tables as the
                // regular ones. Visit 6's item is later read through the OutpBillItems entity, and
                // both order descriptions count in OUTP_ORDER_DESC at the end.
                Assert.Equal(1, dao.SaveOutpBillItemsTemp(new IHDTBDOutpBillItemsList { new IHDTBDOutpBillItems { dtVisitDate = dt, nVisitNO = 6, nItemNO = 1, strItemName = "挂号", dCharge = 3 } }));
                Assert.Equal(1, dao.SaveClinicOrderInfo(new IHDTBDOutpOrderDescList { new IHDTBDOutpOrderDesc { dtVisitDate = dt, nVisitNO = 5, strPatientID = "P1", strRcptNo = "R1" } }));
                Assert.Equal(1, dao.SaveOutpOrderDescTemp(new ModelMapping.OutpOrderDesc { Id = new ModelMapping.OutpOrderDescId { VisitDate = dt, VisitNo = 6 }, PatientId = "P1" }));
                // The assistant row for P1 has visit 6 and the shared visit date, and the max and
                // index-and-time queries below read it.
                Assert.Equal(1, dao.SaveOutpDoctorAssistant(new ModelMapping.OutpDoctorAssistant { IdX = new ModelMapping.OutpDoctorAssistantId { PatientId = "P1" }, VisitNo = 6, VisitDate = dt }));
            }
            // The charge is lowered to 18 on the held item and written with Update in a new
            // session.
            item.dCharge = 18;
            using (ISession session = Db.Open())
                Assert.Equal(1, new OutpBillItemDAO(session).Update(item));
            using (ISession session = Db.Open())
            {
                OutpBillItemDAO dao = new OutpBillItemDAO(session);
                IHDTBDOutpBillItemsList lst = null;
                // Visit 5 ordered by item number gives item 1 first, with the new charge 18 and
                // its receipt.
                Assert.Equal(2, dao.Load("from OutpBillItems t where t.Id.VisitNo = 5 order by t.Id.ItemNo", ref lst));
                Assert.Equal("血常规/18/R1", string.Join("/", lst[0].strItemName, lst[0].dCharge, lst[0].strRcptNo));
                Assert.Equal(1, dao.GetOutBillItemsTemp("from OutpBillItems t where t.Id.VisitNo = 6", ref lst));
                Assert.Equal("挂号/3", lst[0].strItemName + "/" + lst[0].dCharge);
                // Del removes the rows the HQL matches, here visit 6's one item, and returns 1.
                Assert.Equal(1, dao.Del("from OutpBillItems t where t.Id.VisitNo = 6"));
                IHDTBDOutpPriceInfoList lstPrice = null;
                // GetItemCosts maps the price row: class 'C', price 6.5 and receipt class 'J', the
                // class values as chars.
                Assert.Equal(1, dao.GetItemCosts("from OutpPriceInfo t where t.Id.ItemCode = 'X01'", ref lstPrice));
                Assert.Equal("C/6.5/J", lstPrice[0].chItemClass + "/" + lstPrice[0].dPrice + "/" + lstPrice[0].chClassOnOutpRcpt);
                int nMax = 0;
                // GetMaxItemCode returns the largest visit number among P1's assistant rows, 6.
                Assert.Equal(1, dao.GetMaxItemCode("select max(t.VisitNo) from OutpDoctorAssistant t where t.IdX.PatientId = 'P1'", ref nMax));
                Assert.Equal(6, nMax);
                int nVisitNo = 0;
                DateTime dtVisit = DateTime.MinValue;
                // GetClinicIndexAndTime fills the visit number and date from the matched assistant
                // row: 6 and the shared date.
                Assert.Equal(1, dao.GetClinicIndexAndTime("from OutpDoctorAssistant t where t.IdX.PatientId = 'P1'", ref nVisitNo, ref dtVisit));
                Assert.Equal(6, nVisitNo);
                Assert.Equal(dt, dtVisit);
            }
            // Two order descriptions for P1 remain, one from SaveClinicOrderInfo and one from
            // SaveOutpOrderDescTemp.
            Assert.Equal(2L, Convert.ToInt64(Scalar("select count(*) from OUTP_ORDER_DESC where PATIENT_ID = 'P1'")));
        }
    }
}
