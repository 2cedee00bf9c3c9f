/*
 * Tests the rules and DAO classes for insurance accounts, media, visits, patient images, clinic
 * visits, outpatient wait queues, beds, allergies, the patient master index and patients in
 * hospital, against a live database. Each test first resets its tables through Db.Exec with delete
 * and insert statements. It then opens an NHibernate session with Db.Open and calls a rules object
 * built over a session-bound DAO, or the DAO itself. It checks the returned codes, the ref outputs
 * and, through Scalar, the stored rows. Many DAO methods take a ready query string, so the Row
 * helper builds Oracle selects whose column positions the tests control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataDeal.IHDBedManager;
using DataDeal.IHDPatInfo;
using DataDeal.IHDWaitQueueAdmin;
using DataDeal.LANNEVELWaitQueueAdmin;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using Xunit;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    /// <summary>
    /// Patients, beds and waiting queues (IHDPatInfo, IHDBedManager, IHDWaitQueueAdmin,
    /// LANNEVELWaitQueueAdmin).
    /// </summary>
    public class PatientTests
    {
        /// <summary>
        /// A native select of n columns from dual: the values given, then nulls (typed, as a
        /// NULL literal has no type that NHibernate can read).
        /// </summary>
        private static string Row(int n, params string[] values)
        {
            // Each column gets the alias c followed by its index, so later Replace calls can swap
            // one typed null or the "from dual" tail for a real value or table. Example: Row(3,
            // "1") gives "select 1 c0,cast(null as char) c1,cast(null as char) c2 from dual". The
            // literal string "null" also yields a typed null, so a caller can skip positions.
            return "select " + string.Join(",", Enumerable.Range(0, n).Select(i => (i < values.Length && values[i] != "null" ? values[i] : "cast(null as char)") + " c" + i)) + " from dual";
        }

        /// <summary>
        /// Two accounts belong to the patient whose id holds a quote and one belongs to P2. This
        /// checks both the list and the single number lookups, including an id that must be
        /// escaped.
        /// </summary>
        [Fact]
        public void InsuranceAccountsRules_reads_the_accounts_and_the_number_of_a_patient()
        {
            // 'P''1' is the SQL escape for P'1. The lookups below pass the raw P'1, so the rules
            // must reach the same rows with the quote in the value.
            Db.Exec("delete from INSURANCE_ACCOUNTS",
                "insert into INSURANCE_ACCOUNTS (INSURANCE_NO, PATIENT_ID, NAME, ACCOUNT_BALANCE, CREATE_DATE, ACCOUNT_STATUS) values ('Y1', 'P''1', '张三', 120.5, to_date('2025-01-02', 'yyyy-MM-dd'), 1)",
                "insert into INSURANCE_ACCOUNTS (INSURANCE_NO, PATIENT_ID) values ('Y2', 'P''1')",
                "insert into INSURANCE_ACCOUNTS (INSURANCE_NO, PATIENT_ID) values ('Y3', 'P2')");
            using (ISession session = Db.Open())
            {
                InsuranceAccountsRules rules = new InsuranceAccountsRules(new InsuranceAccountsDAO(session));
                // Every rules test calls SetValidate right after construction, before any other
                // call.
                rules.SetValidate(new InsuranceAccountsValidate());
                InsuranceAccountList lst = new InsuranceAccountList();
                // The returned count equals the number of accounts. The list comes back as Y2 then
                // Y1, so this expected order is the method's own ordering, not the order of
                // insertion.
                Assert.Equal(2, rules.GetInsuranceAccount("P'1", ref lst));
                Assert.Equal(new[] { "Y2", "Y1" }, lst.Select(a => a.strInsuranceNO));
                // lst[1] is Y1, the only account with name, balance, date and status filled, so
                // these checks show each column being mapped.
                Assert.Equal("张三", lst[1].strName);
                Assert.Equal(120.5, lst[1].dAccountBalance);
                Assert.Equal(new DateTime(2025, 1, 2), lst[1].dtCreateDate);
                Assert.Equal(1, lst[1].nAccountStatus);
                string strNo = null;
                // A patient with one account returns 1 and puts its number in the ref string.
                Assert.Equal(1, rules.GetInsuranceNo("P2", ref strNo));
                Assert.Equal("Y3", strNo);
                // An unknown patient returns 0; strNo is not checked afterwards.
                Assert.Equal(0, rules.GetInsuranceNo("P9", ref strNo));
                // A patient with two accounts still returns 1, not the count of rows.
                Assert.Equal(1, rules.GetInsuranceNo("P'1", ref strNo));
                // An empty patient id raises CIHDDBException instead of returning 0.
                Assert.Throws<CIHDDBException>(() => rules.GetInsuranceNo("", ref strNo));
            }
        }

        /// <summary>
        /// This test first draws two serial numbers, then inserts two media rows, searches them by
        /// patient and by keyword, updates one title and deletes both rows.
        /// </summary>
        [Fact]
        public void MediaLibraryRules_inserts_searches_updates_and_deletes_media()
        {
            Db.Exec("delete from MEDIA_LIBRARY", "delete from MEDIA_TYPE_DICT", "delete from CLINIC_ITEM_CLASS_DICT",
                "insert into MEDIA_TYPE_DICT (MEDIA_CODE, MEDIA_NAME) values (1, '图片')", "insert into CLINIC_ITEM_CLASS_DICT (CLASS_CODE, CLASS_NAME) values ('D', '检查')");
            using (ISession session = Db.Open())
            {
                MediaLibraryRules rules = new MediaLibraryRules(new MediaLibraryDAO(session));
                rules.SetValidate(new MediaLibraryValidate());
                long l1 = 0, l2 = 0;
                // Two calls in a row yield consecutive numbers, so each call advances the sequence
                // by one.
                Assert.Equal(1, rules.FetchMediaLibrarySerialNo(ref l1));
                rules.FetchMediaLibrarySerialNo(ref l2);
                Assert.Equal(l1 + 1, l2);
                // The long serial is cast to int for nSerialNO. This row has a media type and a
                // class type that both have rows in the dictionary tables, so the search can fill
                // in their names.
                IHDMediaLibraryInfo a = new IHDMediaLibraryInfo { nSerialNO = (int)l1, strPatientID = "P1", nVisitID = 1, nMediaType = 1, strClassType = "D",
                    strApplySheetNO = "S1", strKeyWord = "chest", strTitle = "X-ray", dtEnterDate = new DateTime(2025, 1, 2, 9, 5, 3) };
                // Media type 9 has no MEDIA_TYPE_DICT row and no class type is set, so the search
                // must still return this row, with a null media name.
                IHDMediaLibraryInfo b = new IHDMediaLibraryInfo { nSerialNO = (int)l2, strPatientID = "P1", nMediaType = 9, strApplySheetNO = "S2", strTitle = "ECG" };
                Assert.Equal(1, rules.InsertMediaLibrary(a));
                rules.InsertMediaLibrary(b);

                IHDMediaLibraryInfoList lst = new IHDMediaLibraryInfoList();
                // The two rows come back in the order S1, S2, with the dictionary names joined in
                // and the entry time kept to the second.
                Assert.Equal(2, rules.SearchMediaLibrary(new IHDMediaLibraryQry { strPatientID = "P1" }, ref lst));
                Assert.Equal(new[] { "S1", "S2" }, lst.Select(m => m.strApplySheetNO));
                Assert.Equal("图片", lst[0].strMediaName);
                Assert.Equal("检查", lst[0].strClassName);
                Assert.Equal(a.dtEnterDate, lst[0].dtEnterDate);
                Assert.Null(lst[1].strMediaName);
                // "hes" matches "chest" as a substring, and visit 1 excludes b, which has no visit
                // id, so exactly one row is found.
                Assert.Equal(1, rules.SearchMediaLibrary(new IHDMediaLibraryQry { strKeyWord = "hes", nVisitID = 1 }, ref lst));

                a.strTitle = "CT";
                // The update returns 1 for one row. The title is then read back through a separate
                // Scalar query.
                Assert.Equal(1, rules.UpdateMediaLibrary(a));
                Assert.Equal("CT", Scalar("select TITLE from MEDIA_LIBRARY where SERIAL_NO = " + l1));
                // The delete takes a list and returns the total of rows removed, 2 here, after
                // which the table is empty.
                Assert.Equal(2, rules.DeleteMediaLibrary(new IHDMediaLibraryInfoList { a, b }));
                Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from MEDIA_LIBRARY")));
            }
        }

        /// <summary>
        /// Visit 1 of P1 has two diagnoses, three acts, two ADT log entries, two orders and one ICU
        /// transfer. Visit 2 has only an admission, to a department that is missing from DEPT_DICT.
        /// </summary>
        [Fact]
        public void PatVisitRules_reads_visits_their_diagnoses_and_summary()
        {
            Db.Exec("delete from PAT_VISIT", "delete from DIAGNOSIS", "delete from DEPT_DICT", "delete from ACT_INDEX", "delete from HOSPITAL_INDEX",
                "delete from ADT_LOG", "delete from ORDERS", "delete from TRANSFER",
                "insert into PAT_VISIT (PATIENT_ID, VISIT_ID, ADMISSION_DATE_TIME, DEPT_ADMISSION_TO, DISCHARGE_DATE_TIME) values ('P1', 1, to_date('2025-01-02', 'yyyy-MM-dd'), 'D1', to_date('2025-01-20', 'yyyy-MM-dd'))",
                "insert into PAT_VISIT (PATIENT_ID, VISIT_ID, ADMISSION_DATE_TIME, DEPT_ADMISSION_TO) values ('P1', 2, to_date('2025-03-04', 'yyyy-MM-dd'), 'D9')",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D1', '内科')",
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P1', 1, '3', 1, '肺炎')",
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P1', 1, '2', 1, '发热')",
                "insert into ACT_INDEX (ACT_ID, OBJECT_ID, VISIT_ID, ACT_CODE, HOSPITAL_CODE) values (1, 'P1', 1, 'A', 'H1')",
                "insert into ACT_INDEX (ACT_ID, OBJECT_ID, VISIT_ID, ACT_CODE, HOSPITAL_CODE) values (2, 'P1', 1, 'A', 'H1')",
                "insert into ACT_INDEX (ACT_ID, OBJECT_ID, VISIT_ID, ACT_CODE, HOSPITAL_CODE) values (3, 'P1', 1, 'B', 'H1')",
                "insert into HOSPITAL_INDEX (HOSPITAL_CODE, HOSPITAL_ALIAS) values ('H1', '总院')",
                "insert into ADT_LOG (PATIENT_ID, VISIT_ID, ACTION, LOG_DATE_TIME) values ('P1', 1, 'A', to_date('2025-01-01', 'yyyy-MM-dd'))",
                "insert into ADT_LOG (PATIENT_ID, VISIT_ID, ACTION, LOG_DATE_TIME) values ('P1', 1, 'I', to_date('2025-01-04', 'yyyy-MM-dd'))",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ORDER_CODE, ORDER_STATUS, START_DATE_TIME, STOP_DATE_TIME) values ('P1', 1, 1, 1, 'H1', '2', to_date('2025-01-02', 'yyyy-MM-dd'), to_date('2025-01-07', 'yyyy-MM-dd'))",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ORDER_CODE, ORDER_STATUS, START_DATE_TIME) values ('P1', 1, 2, 1, 'H2', '3', to_date('2025-01-10', 'yyyy-MM-dd'))",
                "insert into TRANSFER (PATIENT_ID, VISIT_ID, DEPT_STAYED, ADMISSION_DATE_TIME, DISCHARGE_DATE_TIME) values ('P1', 1, 'ICU1', to_date('2025-01-03', 'yyyy-MM-dd'), to_date('2025-01-05 12:00:00', 'yyyy-MM-dd hh24:mi:ss'))");
            using (ISession session = Db.Open())
            {
                PatVisitRules rules = new PatVisitRules(new PatVisitDAO(session));
                rules.SetValidate(new PatVisitValidate());
                int nVisitId = 0;
                // The method returns 1 and puts the highest VISIT_ID of the patient, 2, in the ref
                // value.
                Assert.Equal(1, rules.GetMaxVisitId("P1", ref nVisitId));
                Assert.Equal(2, nVisitId);
                // A patient without visits returns 0.
                Assert.Equal(0, rules.GetMaxVisitId("P2", ref nVisitId));
                PatVisit patVisit = null;
                // Lookup by patient and visit id returns 1 with the entity, and returns 0 for a
                // visit that does not exist.
                Assert.Equal(1, rules.getPatVisitInfo("P1", 2, ref patVisit));
                Assert.Equal("D9", patVisit.DeptAdmissionTo);
                Assert.Equal(0, rules.getPatVisitInfo("P1", 3, ref patVisit));

                // Visit 2 has no diagnosis, department or act and still comes back; visit 1 counts
                // its acts of code A only.
                IHDVisitAndDiagnoseQuery qry = new IHDVisitAndDiagnoseQuery { strPatientID = "P1", eDiagnosisType = (IHDEnumDiagnosisType)3, nDiagnosisNo = 1 };
                // Only ACT_INDEX rows whose code is in this list are counted. ACT_ID 1 and 2 have
                // code A and ACT_ID 3 has code B, so nCount is 2.
                qry.strListActCode.Add("A");
                IHDVisitInfoList lst = new IHDVisitInfoList();
                // Diagnosis type 3, number 1 selects the first of the two diagnoses, not the type
                // 2 entry. Visit 2 comes second with its admission date and a null diagnosis.
                Assert.Equal(2, rules.GetPatVisitDiagnosis(qry, ref lst));
                Assert.Equal("肺炎", lst[0].strDiagnosis);
                Assert.Equal("内科", lst[0].strDeptmentName);
                Assert.Equal(2, lst[0].nCount);
                Assert.Equal(new DateTime(2025, 3, 4), lst[1].dtVisitDateTime);
                Assert.Null(lst[1].strDiagnosis);
                // The CDR variant returns the same two visits and adds the hospital code and the
                // alias from HOSPITAL_INDEX, with the same act count.
                Assert.Equal(2, rules.GetPatVisitDiagnosis_forCDR(qry, ref lst));
                Assert.Equal("H1", lst[0].strHospitalID);
                Assert.Equal("总院", lst[0].strHospitalName);
                Assert.Equal(2, lst[0].nCount);
                // With only the patient id set, the diagnosis query raises CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.GetPatVisitDiagnosis(new IHDVisitAndDiagnoseQuery { strPatientID = "P1" }, ref lst));

                // Days are Oracle date differences: the critical days from A to I, the nursing days
                // of the orders (up to the discharge when not stopped), the ICU stay rounded.
                IHDAutoGetSummaryInfoList lstSummary = new IHDAutoGetSummaryInfoList();
                // The order code lists are given in several forms: bare (H1), already quoted
                // ('H2') and comma-separated with a space (ICU1, ICU2). Each form must still
                // match. X matches no row.
                IHDAutoGetSummaryInfoQry qrySummary = new IHDAutoGetSummaryInfoQry { strPatientID = "P1", nVisitID = 1, strTJHLOrderCodes = "H1", strYJHLOrderCodes = "'H2'",
                    strEJHLOrderCodes = "X", strSJHLOrderCodes = "X", strICUDeptCodes = "ICU1, ICU2", strCCUDeptCodes = "X" };
                // The call returns 10 summary entries. Traced: 01-04 minus 01-01 gives 3 days; H1
                // gives 01-07 minus 01-02 = 5; H2 gives 01-20 minus 01-10 = 10; ICU gives 2.5
                // days, rounded to 3.
                Assert.Equal(10, rules.AutoGetSummaryInfo(qrySummary, ref lstSummary));
                Dictionary<string, int?> values = lstSummary.ToDictionary(i => i.strInfoFlag, i => i.nInfoValue);
                // string.Join prints the null CCU value as an empty string, which is why the
                // expected text ends with a bar.
                Assert.Equal("2|3|0|5|10|3|", string.Join("|", values["病危记录"], values["病危天数"], values["病重记录"], values["特级护理"], values["一级护理"], values["ICU"], values["CCU"]));
                // With no order or department codes set, the call still yields all 10 entries.
                Assert.Equal(10, rules.AutoGetSummaryInfo(new IHDAutoGetSummaryInfoQry { strPatientID = "P1", nVisitID = 1 }, ref lstSummary));
            }
        }

        /// <summary>
        /// Two uploads for the same patient are followed by a download in a new session, which must
        /// return the bytes of the second upload.
        /// </summary>
        [Fact]
        public void PatientImageRules_uploads_replaces_and_downloads_the_image()
        {
            Db.Exec("delete from PATIENT_IMAGE");
            using (ISession session = Db.Open())
            {
                PatientImageRules rules = new PatientImageRules(new PatientImageDAO(session));
                rules.SetValidate(new PatientImageValidate());
                // A second upload for the same id returns 1 and replaces the stored image and
                // operator; the read of OPERATOR below returns the second one.
                Assert.Equal(1, rules.UploadPatientImage("P'1", new DateTime(2025, 1, 2), "admin", new byte[] { 1, 2, 3 }));
                Assert.Equal(1, rules.UploadPatientImage("P'1", new DateTime(2025, 1, 3), "nurse", new byte[] { 4, 5 }));
                // A null image raises CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.UploadPatientImage("P2", DateTime.Now, "admin", null));
            }
            // This read runs after the first session is disposed, and no commit is issued in the
            // test, so the uploads must already be written by then.
            Assert.Equal("nurse", Scalar("select OPERATOR from PATIENT_IMAGE where PATIENT_ID = 'P''1'"));
            using (ISession session = Db.Open())
            {
                PatientImageRules rules = new PatientImageRules(new PatientImageDAO(session));
                rules.SetValidate(new PatientImageValidate());
                byte[] btsImage = null;
                Assert.Equal(1, rules.DownloadPatientImage("P'1", ref btsImage));
                Assert.Equal(new byte[] { 4, 5 }, btsImage);
                // A patient without an image returns 0.
                Assert.Equal(0, rules.DownloadPatientImage("P2", ref btsImage));
            }
        }

        /// <summary>
        /// The two rows share the visit date and differ in visit number.
        /// </summary>
        [Fact]
        public void ClinicMasterRules_sets_the_doctor_of_the_visit_of_that_date_and_number()
        {
            Db.Exec("delete from CLINIC_MASTER",
                "insert into CLINIC_MASTER (PATIENT_ID, VISIT_DATE, VISIT_NO, DOCTOR) values ('P1', to_date('2025-03-04', 'yyyy-MM-dd'), 7, 'A')",
                "insert into CLINIC_MASTER (PATIENT_ID, VISIT_DATE, VISIT_NO, DOCTOR) values ('P2', to_date('2025-03-04', 'yyyy-MM-dd'), 8, 'A')");
            using (ISession session = Db.Open())
            {
                ClinicMasterRules rules = new ClinicMasterRules(new ClinicMasterDAO(session));
                rules.SetValidate(new ClinicMasterValidate());
                // Date and number together pick the row, so only visit 7 changes. The name with a
                // quote must be stored unchanged.
                Assert.Equal(1, rules.UpdateDoctorByDateAndNO(new DateTime(2025, 3, 4), 7, "O'Neil"));
                // The right number with the wrong date matches nothing and returns 0, so row 8
                // keeps doctor A, as the check after the session shows.
                Assert.Equal(0, rules.UpdateDoctorByDateAndNO(new DateTime(2025, 3, 5), 8, "B"));
            }
            Assert.Equal("O'Neil", Scalar("select DOCTOR from CLINIC_MASTER where VISIT_NO = 7"));
            Assert.Equal("A", Scalar("select DOCTOR from CLINIC_MASTER where VISIT_NO = 8"));
        }

        /// <summary>
        /// {0} fills both QUEUE_SEQUENCE and VISIT_NO, so a queue row's visit number equals its
        /// sequence. The .NET HH:mm:ss format matches Oracle's hh24:mi:ss. Register date,
        /// department D1, queue Q1 and worked indicator 0 are fixed.
        /// </summary>
        private static string Queue(int nSeq, string strDoctor, string strLabel, char chState, DateTime dtVisit)
        {
            return string.Format("insert into OUTP_WAIT_QUEUE (REGISTER_DATE, REGISTER_DEPT, QUEUE_NAME, QUEUE_SEQUENCE, STATE, WORKED_INDICATOR, DOCTOR, CLINIC_LABEL, VISIT_DATE, VISIT_NO) "
                + "values (to_date('2025-01-02', 'yyyy-MM-dd'), 'D1', 'Q1', {0}, '{3}', 0, '{1}', '{2}', to_date('{4:yyyy-MM-dd HH:mm:ss}', 'yyyy-MM-dd hh24:mi:ss'), {0})",
                nSeq, strDoctor, strLabel, chState, dtVisit);
        }

        [Fact]
        public void OutpWaitQueueRules_counts_todays_queue_and_sets_state_and_doctor()
        {
            // The times are built from today's date because the count only sees today's queue.
            DateTime dtToday = DateTime.Today;
            // The rows are: 1 DrA A at 9:00, 2 DrA B at 10:00, 3 DrB A at 11:00, and 4 DrA A at
            // 23:00 of the day before.
            Db.Exec("delete from OUTP_WAIT_QUEUE", Queue(1, "DrA", "内科1", 'A', dtToday.AddHours(9)), Queue(2, "DrA", "内科1", 'B', dtToday.AddHours(10)),
                Queue(3, "DrB", "外科", 'A', dtToday.AddHours(11)), Queue(4, "DrA", "内科1", 'A', dtToday.AddHours(-1)));
            using (ISession session = Db.Open())
            {
                OutpWaitQueueRules rules = new OutpWaitQueueRules(new OutpWaitQueueDAO(session));
                rules.SetValidate(new OutpWaitQueueValidate());
                int nRecNum = 0;
                // DrA yields rows 1 and 2; row 4 falls on the previous day and is left out, so the
                // count is 2.
                Assert.Equal(1, rules.GetWaitQueueNum(new LANNEVELWaitQueueQry { strDoctor = "DrA" }, ref nRecNum));
                Assert.Equal(2, nRecNum);
                // Department D1, both clinic labels and state A match rows 1 and 3, with row 4
                // again excluded by its date: 2.
                LANNEVELWaitQueueQry qry = new LANNEVELWaitQueueQry { strRegisterDept = "D1", strListClinicLabel = { "外科", "内科1" } };
                qry.eListWaitQueueState.Add((LANNEVELEnumWaitQueueState)'A');
                rules.GetWaitQueueNum(qry, ref nRecNum);
                Assert.Equal(2, nRecNum);
                // DrA between 9:30 and 12:00 with visit number 2 leaves only row 2.
                rules.GetWaitQueueNum(new LANNEVELWaitQueueQry { strDoctor = "DrA", dtVisitDateFrom = dtToday.AddHours(9.5), dtVisitDateTo = dtToday.AddHours(12), nVisitNO = 2 }, ref nRecNum);
                Assert.Equal(1, nRecNum);
                // A query with no condition set raises CIHDDBInvalidParamExp.
                Assert.Throws<CIHDDBInvalidParamExp>(() => rules.GetWaitQueueNum(new LANNEVELWaitQueueQry(), ref nRecNum));

                // The row is found by register date, department, queue name and sequence. State,
                // worked indicator and doctor are set, and the check after the session shows that
                // CLINIC_LABEL is unchanged.
                Assert.Equal(1, rules.UpdateWaitQueueStatusAndDoctor(new LANNEVELWaitQueueInfo { dtRegisterDate = new DateTime(2025, 1, 2), strRegisterDept = "D1",
                    strQueueName = "Q1", nQueueSequence = 3, eState = (LANNEVELEnumWaitQueueState)'C', eWorkedIndicator = (IHDEnumWorkedIndicator)1, strDoctor = "DrC" }));
            }
            Assert.Equal("C|1|DrC|外科", Scalar("select STATE || '|' || WORKED_INDICATOR || '|' || DOCTOR || '|' || CLINIC_LABEL from OUTP_WAIT_QUEUE where QUEUE_SEQUENCE = 3"));
        }

        [Fact]
        public void IHDWaitQueueInfoDAO_loads_queue_rows_with_their_clinic_visit()
        {
            DateTime dtVisit = new DateTime(2025, 1, 2, 9, 0, 0);
            // The clinic visit shares the 9:00 visit date and visit number 1 with queue row 1,
            // which is what the HQL join below matches on. SERIAL_NO is stored as null.
            Db.Exec("delete from OUTP_WAIT_QUEUE", "delete from CLINIC_MASTER", Queue(1, "DrA", "内科1", 'A', dtVisit),
                "insert into CLINIC_MASTER (PATIENT_ID, VISIT_DATE, VISIT_NO, NAME, SEX, AGE, SERIAL_NO) values ('P1', to_date('2025-01-02 09:00:00', 'yyyy-MM-dd hh24:mi:ss'), 1, '张三', '男', 30, null)");
            using (ISession session = Db.Open())
            {
                OutpWaitQueueRules rules = new OutpWaitQueueRules(new OutpWaitQueueDAO(session));
                rules.SetValidate(new OutpWaitQueueValidate());
                // State '1' and doctor DrB are written in one session and read back in the next,
                // through the other DAO.
                Assert.Equal(1, rules.UpdateWaitQueueStatusAndDoctor(new LANNEVELWaitQueueInfo { dtRegisterDate = new DateTime(2025, 1, 2), strRegisterDept = "D1",
                    strQueueName = "Q1", nQueueSequence = 1, eState = (LANNEVELEnumWaitQueueState)'1', strDoctor = "DrB" }));
            }
            using (ISession session = Db.Open())
            {
                IHDWaitQueueInfoList lst = null;
                // Each result row pairs the queue entity with the clinic master entity. The DAO
                // merges them into one item: patient, age and serial come from the clinic visit,
                // doctor and state from the queue.
                Assert.Equal(1, new IHDWaitQueueInfoDAO(session).Load("select T1, T2 from OutpWaitQueue T1, ClinicMaster T2 where T1.VisitDate = T2.Id.VisitDate and T1.VisitNo = T2.Id.VisitNo", ref lst));
                Assert.Equal("P1", lst[0].strPatientID);
                Assert.Equal("DrB", lst[0].strDoctor);
                // The state is compared as IHDEnumWaitQueueState, not as the LANNEVEL enum used to
                // write it; both are cast from the character '1'.
                Assert.Equal((IHDEnumWaitQueueState)'1', lst[0].eState);
                Assert.Equal(30, lst[0].nAge);
                // A null SERIAL_NO stays null.
                Assert.Null(lst[0].nSerialNO);
                Assert.Equal(dtVisit, lst[0].dtVisitDate);
            }
        }

        /// <summary>
        /// Beds 1 (status 0) and 2 (status 1) are inserted first. The DAO then saves bed 3, updates
        /// bed 1, queries and deletes, so only bed 2 is left at the end.
        /// </summary>
        [Fact]
        public void BedRecDAO_keeps_and_reads_the_beds_of_a_ward()
        {
            string strInsert = "insert into BED_REC (WARD_CODE, BED_NO, ROOM_NO, DEPT_CODE, BED_SEX_TYPE, BED_CLASS, BED_APPROVED_TYPE, BED_STATUS, BED_LABEL) values ";
            Db.Exec("delete from BED_REC", strInsert + "('W1', 1, 'R1', 'D1', 'M', 'C1', 'A', '0', '+1')", strInsert + "('W1', 2, 'R1', 'D1', 'F', 'C1', 'A', '1', '+2')");
            using (ISession session = Db.Open())
            {
                BedRecDAO dao = new BedRecDAO(session);
                // Beds use a composite id of ward code and bed number.
                BedRec bed = dao.Load(new BedRecId { WardCode = "W1", BedNo = 1 });
                Assert.Equal("+1", bed.BedLabel);
                dao.Save(new BedRec { Id = new BedRecId { WardCode = "W1", BedNo = 3 }, BedLabel = "+3", BedStatus = "0" });
                bed.BedStatus = "1";
                dao.Update(bed);
                int n = 0;
                // The count of 1 is bed 3. It means the query sees, in this same session, both the
                // new bed 3 and the change of bed 1 to status 1. This method returns 0 while n
                // receives the count.
                Assert.Equal(0, dao.GetBedCount("select count(*) from BedRec T where T.Id.WardCode = 'W1' and T.BedStatus = '0'", ref n));
                Assert.Equal(1, n);
                // The native SQL count also sees the saved bed 3, giving 3.
                dao.GetBedCountBySql("select count(*) from BED_REC where WARD_CODE = 'W1'", ref n);
                Assert.Equal(3, n);
                // The HQL selects one bed number by ward and label, returns 1 and gives bed 2.
                Assert.Equal(1, dao.GetBedNoByWardCodeAndBedLabel("select T.Id.BedNo from BedRec T where T.Id.WardCode = 'W1' and T.BedLabel = '+2'", ref n));
                Assert.Equal(2, n);
                // This overload returns the entity itself for an HQL from-query.
                Assert.Equal("+3", dao.GetBedInfoByBedNo("from BedRec T where T.Id.BedNo = 3").BedLabel);

                IHDBedInfo info = new IHDBedInfo();
                // This overload fills IHDBedInfo from the projected columns in the order listed;
                // the joined string below checks each field.
                Assert.Equal(1, dao.GetBedInfoByBedNo("select T.Id.BedNo, T.RoomNo, T.Id.WardCode, T.DeptCode, T.BedSexType, T.BedClass, T.BedApprovedType, T.BedStatus, T.BedLabel from BedRec T where T.Id.BedNo = 2", ref info));
                Assert.Equal("2|R1|W1|D1|F|C1|A|1|+2", string.Join("|", info.nBedNo, info.strRoomNo, info.strWardCode, info.strDeptCode, info.chBedSexType, info.strBedClass, info.chBedApprovedType, info.chBedStatus, info.strBedLabel));
                IHDBedInfoList lstBed = new IHDBedInfoList();
                // Here BED_STATUS comes before BED_APPROVED_TYPE, and the three literals fill name
                // fields. The last literal, 's', lands in strBedSexTypeName. Bed 1 now reads
                // status '1' after the earlier update.
                Assert.Equal(3, dao.SearchBedInfoList("select BED_NO, ROOM_NO, WARD_CODE, DEPT_CODE, BED_SEX_TYPE, BED_CLASS, BED_STATUS, BED_APPROVED_TYPE, BED_LABEL, 'a', 'c', 's' from BED_REC order by BED_NO", ref lstBed));
                Assert.Equal('1', lstBed[0].chBedStatus);
                Assert.Equal("s", lstBed[2].strBedSexTypeName);
                IHDBedPatInfoList lstPat = new IHDBedPatInfoList();
                // A 22-column row is read from bed 2. Columns 6, 11 and 12 hold the patient id P1,
                // condition 'A' and nursing class 'B', which arrive as enum values cast from those
                // characters.
                Assert.Equal(1, dao.GetBedPatInfoList(Row(22, "BED_NO", "WARD_CODE", "BED_SEX_TYPE", "DEPT_CODE", "BED_LABEL", "BED_STATUS", "'P1'", "1", "null", "null", "'DrA'", "'A'", "'B'").Replace("from dual", "from BED_REC where BED_NO = 2"), ref lstPat));
                Assert.Equal("P1", lstPat[0].strPatientID);
                Assert.Equal((IHDEnumPatientStatus)'A', lstPat[0].ePatientCondition);
                Assert.Equal((IHDEnumNursingClass)'B', lstPat[0].eNursingClass);

                // The HQL delete removes bed 3 and returns 1.
                Assert.Equal(1, dao.DeleteBed("from BedRec T where T.Id.BedNo = 3"));
                dao.Del(bed);
                // Del(bed) is followed by an explicit Flush so that the deletion of bed 1 reaches
                // the database before the session closes.
                session.Flush();
            }
            // Only bed 2 remains.
            Assert.Equal("+2", Scalar("select BED_LABEL from BED_REC"));
        }

        [Fact]
        public void PatAllergicRecDAO_inserts_reads_and_deletes_allergies()
        {
            DateTime dtRec = new DateTime(2025, 1, 2, 9, 5, 3);
            Db.Exec("delete from PAT_ALLERGIC_REC");
            using (ISession session = Db.Open())
            {
                PatAllergicRecDAO dao = new PatAllergicRecDAO(session);
                // The composite id is made of item number, outpatient or inpatient flag, patient
                // id and record date, and load takes the same four values.
                Assert.Equal(1, dao.InsertPatAllergicRec(new PatAllergicRec { Id = new PatAllergicRecId(1, "I", "P1", dtRec), ItemCode = "D01", ItemName = "青霉素" }));
                Assert.Equal("青霉素", dao.load(1, "I", "P1", dtRec).ItemName);
                IHDPatAllergicRecList lst = new IHDPatAllergicRecList();
                // The 17-column select reads PAT_ALLERGIC_REC, with the real column names in their
                // positions and the doctor name 'DrA' as a literal at the last index. The record
                // date keeps its seconds.
                Assert.Equal(1, dao.GetPatAllergicRec(Row(17, "REC_DATE", "ITEM_NO", "null", "null", "null", "null", "ITEM_CODE", "ITEM_NAME", "null", "null", "null", "null", "OUTP_OR_INP", "PATIENT_ID", "null", "null", "'DrA'").Replace("dual", "PAT_ALLERGIC_REC"), ref lst));
                Assert.Equal("1|D01|青霉素|I|P1|DrA", string.Join("|", lst[0].nItemNo, lst[0].strItemCode, lst[0].strItemName, lst[0].strOutpOrInp, lst[0].strPatientID, lst[0].strPerformedByName));
                Assert.Equal(dtRec, lst[0].dtRecDate);
                // The HQL delete returns the number of rows removed, and the count after the
                // session is 0.
                Assert.Equal(1, dao.DeletePatAllergicRec("from PatAllergicRec T where T.Id.PatientId = 'P1'"));
            }
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from PAT_ALLERGIC_REC")));
        }

        [Fact]
        public void PatMasterIndexDAO_reads_patients_visits_and_discharge_records()
        {
            // Three patients are inserted, P3 without a sex, and only P1 has a contract unit. The
            // setup also creates the procedure i7_pay_way, which returns that unit through its OUT
            // parameter.
            Db.Exec("delete from PAT_MASTER_INDEX", "delete from PAT_VISIT", "delete from PATS_IN_HOSPITAL", "delete from SYSTEM_POLICY",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, SEX, INP_NO, UNIT_IN_CONTRACT) values ('P1', '张三', '男', 'I1', 'U1')",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, SEX, INP_NO) values ('P2', '李四', '女', 'I2')",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, INP_NO) values ('P3', '王五', 'I3')",
                "insert into PAT_VISIT (PATIENT_ID, VISIT_ID, DEPT_ADMISSION_TO) values ('P1', 1, 'D1')",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, VISIT_ID, BED_NO, DIAGNOSIS) values ('P1', 1, 5, 'diag')",
                "create or replace procedure i7_pay_way(m_patient_id IN VARCHAR2, m_pay_way OUT VARCHAR2) as begin select UNIT_IN_CONTRACT into m_pay_way from PAT_MASTER_INDEX where PATIENT_ID = m_patient_id; end;");
            // outRow builds a 22-column row: c0 holds the patient, c1 visit 1, c2 sysdate, c3 and
            // c6 the given values, c13 '3', c20 and c21 name and sex. Every row gets the same name
            // and sex, whatever its patient.
            Func<string, string, string, string> outRow = (strPatient, c3, c6) => Row(22, strPatient, "1", "sysdate", c3, "null", "null", c6,
                "null", "null", "null", "null", "null", "null", "'3'", "null", "null", "null", "null", "null", "null", "'李四'", "'女'");
            // These are three operation rows: P1 with O1 and O2, and P2 with O3.
            string strOps = outRow("'P1'", "1", "'O1'") + " union all " + outRow("'P1'", "2", "'O2'") + " union all " + outRow("'P2'", "1", "'O3'");
            // These are the same shape of rows with diagnosis numbers 1, 2 and 2 in c6. The
            // Replace adds column c22 'D1' to each of the three selects, since each ends in " from
            // dual".
            string strDiags = (outRow("'P1'", "sysdate", "1") + " union all " + outRow("'P1'", "sysdate", "2") + " union all " + outRow("'P2'", "sysdate", "2")).Replace(" from dual", ", 'D1' c22 from dual");
            using (ISession session = Db.Open())
            {
                PatMasterIndexDAO dao = new PatMasterIndexDAO(session);
                Assert.Equal("张三", dao.load("P1").Name);
                Assert.Equal("D1", dao.load("P1", 1).DeptAdmissionTo);
                int nPageCount = 0, n = 0;
                IHDPatBasicInfoList lstBasic = new IHDPatBasicInfoList();
                // Paging is given as page 2, size 2 and total 3 rows. Traced: the page count is
                // 3/2 rounded up = 2, and page 2 holds only the third patient by id, P3.
                Assert.Equal(1, dao.GetPatBasicInfo(2, 2, 3, ref nPageCount, Row(26, "null", "null", "null", "null", "INP_NO", "null", "NAME").Replace("from dual", "from PAT_MASTER_INDEX order by PATIENT_ID"), ref lstBasic));
                Assert.Equal("王五|2", lstBasic[0].strName + "|" + nPageCount);
                // This row has 28 columns. The checks show that chSexCode, secret level,
                // citizenship and contract unit come from c24 to c27, not from the sex value in
                // c11.
                Assert.Equal(1, dao.GetPatBasicInfo(Row(28, "null", "null", "null", "null", "'I1'", "null", "'张三'", "null", "null", "null", "'P1'", "'男'", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "'1'", "2", "'CN'", "'U1'"), ref lstBasic));
                Assert.Equal("P1|1|2|CN|U1", string.Join("|", lstBasic[0].strPatientID, lstBasic[0].chSexCode, (int)lstBasic[0].eSecretLevel, lstBasic[0].strCityzenShip, lstBasic[0].strUnitInContr));

                IHDPatVisitInfoList lstVisit = new IHDPatVisitInfoList();
                // The union yields two 90-column rows; subtracting 1 turns the count of 2 into the
                // expected 1. The second row's last column, c89, fills strAdmittedBy.
                Assert.Equal(1, dao.GetPatVisitInfo(Row(90, "'P1'", "1", "sysdate", "'D1'", "null", "null", "'1'") + " union all " + Row(90, "'P1'", "2").Replace("cast(null as char) c89", "'Dr' c89"), ref lstVisit) - 1);
                Assert.Equal("P1|1|1|Dr", string.Join("|", lstVisit[0].strPatientID, lstVisit[0].nVisitID, lstVisit[0].chDischargeDisposition, lstVisit[1].strAdmittedBy));
                // The CDR variant reads one more column, c90, as the hospital id.
                Assert.Equal(1, dao.GetPatVisitInfo_forCDR(Row(91, "'P1'", "1").Replace("cast(null as char) c90", "'H1' c90"), ref lstVisit));
                Assert.Equal("H1", lstVisit[0].strHospitalID);
                IHDPatVisitInfo clsVisit = new IHDPatVisitInfo();
                // This row has 80 columns; c79 is the training injury indicator and c1 the visit
                // id.
                Assert.Equal(1, dao.GetPatVisitLastInfo(Row(80, "'P1'", "3").Replace("cast(null as char) c79", "1 c79"), ref clsVisit));
                Assert.Equal("3|1", clsVisit.nVisitID + "|" + clsVisit.nTrainingInjuryIndicator);
                IHDPatVisitRecordList lstRec = new IHDPatVisitRecordList();
                Assert.Equal(1, dao.GetPatVisitRecords(Row(9, "sysdate", "1", "'内科'", "null", "null", "null", "'住院'", "'P1'"), ref lstRec));
                Assert.Equal("住院|P1", lstRec[0].stringClinicOrHospitalized + "|" + lstRec[0].strPatientID);
                // The HQL update changes the admission department of P1's single visit. It is
                // checked as D2 after the session is disposed.
                Assert.Equal(1, dao.UpdatePatVisitInfo("update PatVisit set DeptAdmissionTo = 'D2' where Id.PatientId = 'P1'"));

                IHDInPatBasicInfo clsInPat = new IHDInPatBasicInfo();
                // This row has 47 columns: ward in c2, bed in c4, and the patient class name in
                // the last column, c46.
                Assert.Equal(1, dao.GetInPatBasicInfo(Row(47, "'P1'", "1", "'W1'", "null", "5", "null", "null", "'A'").Replace("cast(null as char) c46", "'普通' c46"), ref clsInPat));
                Assert.Equal("W1|5|普通", clsInPat.strWardCode + "|" + clsInPat.nBedNo + "|" + clsInPat.strPatientClassName);
                IHDInPatBasicInfoList lstInPat = new IHDInPatBasicInfoList();
                Assert.Equal(1, dao.GetInPatBasicInfoList(Row(45, "'P1'", "1").Replace("cast(null as char) c44", "1 c44"), ref lstInPat));
                Assert.Equal(1, (int)lstInPat[0].eSettledIndicator);
                string str = null;
                Assert.Equal(1, dao.GetPatIDByInpNo("select T.PatientId from PatMasterIndex T where T.InpNo = 'I2'", ref str));
                Assert.Equal("P2", str);
                // P1 has a contract unit and returns 1. P2's UNIT_IN_CONTRACT is null, so that
                // call returns 0.
                Assert.Equal(1, dao.GetPatUnitInContractInfo("select T.UnitInContract from PatMasterIndex T where T.PatientId = 'P1'", ref str));
                Assert.Equal("U1", str);
                Assert.Equal(0, dao.GetPatUnitInContractInfo("select T.UnitInContract from PatMasterIndex T where T.PatientId = 'P2'", ref str));
                Assert.Equal(1, dao.GetPatBasicInfoCount("select count(*) from PatMasterIndex T", ref n));
                Assert.Equal(3, n);
                // No visit has a discharge time, and this count returns 0.
                Assert.Equal(0, dao.GetPatOutHospitalCount("select count(*) from PatVisit T where T.DischargeDateTime is not null", ref n));

                IHDPatInHospitalSyntheticInfoList lstSyn = new IHDPatInHospitalSyntheticInfoList();
                // For these two methods the last column holds the visit id (c27 of 28) and the bed
                // number (c25 of 26), while c0 holds the prepayment.
                Assert.Equal(1, dao.SearchPatInHospitalInfo(Row(28, "100").Replace("cast(null as char) c27", "1 c27"), ref lstSyn));
                Assert.Equal("100|1", lstSyn[0].dPrepayments + "|" + lstSyn[0].nVisitId);
                Assert.Equal(1, dao.SearchPatInHosInfo(Row(26, "100").Replace("cast(null as char) c25", "5 c25"), ref lstSyn));
                Assert.Equal(5, lstSyn[0].nBedNo);
                IHDPatInfoForCalculateList lstCalc = new IHDPatInfoForCalculateList();
                // HQL joins patients in hospital to the master index on patient id, so P1's bed
                // comes with its name and inpatient number.
                Assert.Equal(1, dao.GetPatInHospitalInfoByDeptCode("select T.PatientId, T.VisitId, T.BedNo, T.Diagnosis, M.Name, M.Sex, M.DateOfBirth, M.UnitInContract, T.BedNo, M.InpNo from PatsInHospital T, PatMasterIndex M where T.PatientId = M.PatientId", ref lstCalc));
                Assert.Equal("P1|5|张三|I1", string.Join("|", lstCalc[0].strPatientId, lstCalc[0].nBedNo, lstCalc[0].strName, lstCalc[0].strInpNo));
                IHDInPatInsuranceInfoList lstIns = new IHDInPatInsuranceInfoList();
                Assert.Equal(1, dao.GetInPatInsuranceInfoByDept(Row(10, "'P1'", "1", "'张三'", "null", "null", "null", "null", "null", "2", "99.5"), ref lstIns));
                Assert.Equal("2|99.5", lstIns[0].dPayWay + "|" + lstIns[0].dTotalCharges);

                // Rows of one patient and visit make one record; page 2 of size 1 is the second.
                IHDOutPatInfoList lstOut = new IHDOutPatInfoList();
                // The rows group by patient and visit: P1's two operations form one record with O1
                // and O2 in order, and P2 forms the second.
                Assert.Equal(2, dao.SearchPatOutHospitalOperation(strOps, ref lstOut));
                Assert.Equal("O1,O2", string.Join(",", lstOut[0].clsListPatOperationInfo.Select(o => o.strOperationCode)));
                // Page 2 with size 1 and total 2 gives P2, and the discharge disposition '3' from
                // c13 is read as a character. The page count is 2.
                Assert.Equal(1, dao.SearchPatOutHospitalOperation(2, 1, 2, ref nPageCount, strOps, ref lstOut));
                Assert.Equal("P2|O3|3|李四|2", string.Join("|", lstOut[0].strPatientId, lstOut[0].clsListPatOperationInfo[0].strOperationCode, (char)lstOut[0].eDischargeDisposition, lstOut[0].strName, nPageCount));
                Assert.Equal(1, dao.SearchPatDiagnosis(2, 1, 2, ref nPageCount, strDiags, ref lstOut));
                Assert.Equal("P2|2|女|D1", string.Join("|", lstOut[0].strPatientId, lstOut[0].clsListPatDiagnosis[0].nDiagNo, lstOut[0].strSex, lstOut[0].strAdmissionDept));
                // Without paging both records come back; P1 holds two diagnoses and the admission
                // department comes from c22.
                Assert.Equal(2, dao.SearchPatDiagnosis(strDiags, ref lstOut));
                Assert.Equal("2|D1", lstOut[0].clsListPatDiagnosis.Count + "|" + lstOut[1].strAdmissionDept);
                IHDCommunicableDiseaseInfoList lstCom = new IHDCommunicableDiseaseInfoList();
                Assert.Equal(1, dao.GetCommunicableDiseaseInfo(Row(13, "'P1'").Replace("cast(null as char) c12", "'内科' c12"), ref lstCom));
                Assert.Equal("内科", lstCom[0].strDeptName);
                IHDPatBasicInfoForMdeViewerList lstViewer = new IHDPatBasicInfoForMdeViewerList();
                string strViewer = Row(8, "null", "null", "PATIENT_ID", "NAME").Replace("from dual", "from PAT_MASTER_INDEX order by PATIENT_ID");
                Assert.Equal(3, dao.GetPatBasicInfoForMedViewer(strViewer, ref lstViewer));
                // Same paging as the basic info above: page 2 of size 2 over three patients holds
                // only P3.
                Assert.Equal(1, dao.GetPatBasicInfoForMedViewer(2, 2, 3, ref nPageCount, strViewer, ref lstViewer));
                Assert.Equal("P3", lstViewer[0].strPatientID);

                // BeginTrans starts the transaction that the session commits after the procedure
                // call.
                dao.BeginTrans();
                Dictionary<string, object> dicOut = new Dictionary<string, object> { { "m_pay_way", "" } };
                // Each key of the input dictionary is passed as an IN parameter, and each key of
                // dicOut as an OUT parameter whose value is replaced. m_pay_way receives U1, P1's
                // contract unit.
                dao.TakeExecProc("i7_pay_way", new Dictionary<string, object> { { "m_patient_id", "P1" } }, ref dicOut);
                session.Transaction.Commit();
                Assert.Equal("U1", dicOut["m_pay_way"]);
            }
            Assert.Equal("D2", Scalar("select DEPT_ADMISSION_TO from PAT_VISIT"));
        }

        /// <summary>
        /// The test changes rows in one session through HQL, native SQL and entity calls. It then
        /// updates and deletes an entity in a second session, which leaves the table empty.
        /// </summary>
        [Fact]
        public void PatsInHospitalDAO_keeps_and_counts_the_patients_in_hospital()
        {
            Db.Exec("delete from PATS_IN_HOSPITAL",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, VISIT_ID, WARD_CODE, DEPT_CODE, BED_NO, DIAGNOSIS) values ('P1', 1, 'W1', 'D1', 5, 'diag')");
            using (ISession session = Db.Open())
            {
                PatsInHospitalDAO dao = new PatsInHospitalDAO(session);
                // BED_NO is mapped as a decimal, hence 5m.
                Assert.Equal(5m, dao.Load("P1").BedNo);
                dao.InsertInPatBasicInfo(new PatsInHospital { PatientId = "P2", VisitId = 1, WardCode = "W1", BedNo = 6 });
                int n = 0;
                Assert.Equal(1, dao.GetPatCount("select count(*) from PatsInHospital T where T.WardCode = 'W1'", ref n));
                Assert.Equal(2, n);
                string strPatientID = null;
                // The native SQL sees bed 6, inserted in this same session, and returns its
                // patient.
                Assert.Equal(1, dao.GetInHospitalPatientID("select PATIENT_ID from PATS_IN_HOSPITAL where BED_NO = 6", ref strPatientID));
                Assert.Equal("P2", strPatientID);
                // Both HQL updates return 1. The next query finds P2 by the new bed number 7.
                Assert.Equal(1, dao.UpdateBedNoByPatientId("update PatsInHospital set BedNo = 7 where PatientId = 'P2'"));
                Assert.Equal(1, dao.UpdateInPatBasicInfo("update PatsInHospital set Diagnosis = 'flu' where PatientId = 'P1'"));
                Assert.Equal("P2", dao.GetPatsInHospital("from PatsInHospital T where T.BedNo = 7").PatientId);

                IHDCountInfoList lstCount = new IHDCountInfoList();
                // The rows are grouped by ward: c0 holds the ward code and c1 the count, which
                // fills nInpAll. A column left as a typed null keeps nConP null.
                Assert.Equal(1, dao.GetConCount(Row(12, "WARD_CODE", "count(*)").Replace("from dual", "from PATS_IN_HOSPITAL group by WARD_CODE"), ref lstCount));
                Assert.Equal(2, lstCount[0].nInpAll);
                Assert.Null(lstCount[0].nConP);
                IHDINPatientInfoList lstPat = new IHDINPatientInfoList();
                // The rows come from PATS_IN_HOSPITAL ordered by patient. The first shows the
                // updated diagnosis and the second the new bed 7; nursing class 'B' comes from
                // c11.
                Assert.Equal(2, dao.GetPatientInfoList(Row(28, "'F'", "null", "PATIENT_ID", "VISIT_ID", "WARD_CODE", "DEPT_CODE", "BED_NO", "null", "null", "DIAGNOSIS", "'A'", "'B'").Replace("from dual", "from PATS_IN_HOSPITAL order by PATIENT_ID"), ref lstPat));
                Assert.Equal("flu", lstPat[0].strDiagnosis);
                Assert.Equal(7, lstPat[1].nBedNo);
                Assert.Equal((IHDEnumNursingClass)'B', lstPat[0].eNursingClass);
                // The HQL delete removes P1 here. The final count of 0 shows that it persisted
                // beyond this session.
                dao.DeletePatsInHospital("delete from PatsInHospital where PatientId = 'P1'");
            }
            using (ISession session = Db.Open())
            {
                PatsInHospitalDAO dao = new PatsInHospitalDAO(session);
                PatsInHospital pat = dao.Load("P2");
                pat.Diagnosis = "cold";
                // The entity overload returns 1, and the Scalar read sees the new diagnosis while
                // the session is still open.
                Assert.Equal(1, dao.UpdateInPatBasicInfo(pat));
                Assert.Equal("cold", Scalar("select DIAGNOSIS from PATS_IN_HOSPITAL"));
                // The entity overload of the delete removes P2, which leaves the table empty.
                dao.DeletePatsInHospital(pat);
            }
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from PATS_IN_HOSPITAL")));
        }
    }
}
