/*
 * Seeds database tables with SQL text, then runs the rule and DAO classes of the two
 * medical-record namespaces through a session and checks their counts, returned lists, thrown
 * exceptions and the rows left behind. Each test starts by deleting every table it reads, so
 * leftovers from other tests cannot change its counts. It then inserts its rows, mostly through
 * the small insert builders below, and opens a session to build a rule over its DAO, adding a
 * validator where one is set. Some tests read the tables back with a scalar query after the
 * session is disposed, so the changes checked are the ones the database holds. Expected date texts
 * come from DateTime.ToString in the current culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataDeal.IHDCaseHistory;
using DataDeal.LANNEVELCaseHistory;
using EMRS.DataModel;
using NHibernate;
using Xunit;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    /// <summary>
    /// Medical records (IHDCaseHistory, LANNEVELCaseHistory).
    /// </summary>
    public class CaseHistoryTests
    {
        /// <summary>
        /// Midnight of the base day; query bounds are written as offsets from it, and the seeded
        /// text times fall on or near that day.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2025, 3, 1);

        /// <summary>
        /// Values are pasted into the SQL text, so an id or name must not contain a single quote. A
        /// null inpNo becomes an unquoted SQL null, so the column is empty rather than holding the
        /// text "null".
        /// </summary>
        private static string Pmi(string id, string name, string inpNo = null)
        {
            return "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, SEX, INP_NO) values ('" + id + "', '" + name + "', '男', " + (inpNo == null ? "null" : "'" + inpNo + "'") + ")";
        }

        /// <summary>
        /// The visit id is always 1 and the diagnosis is "诊断" followed by the id, which later
        /// assertions expect back. The bed number is written unquoted, as a number.
        /// </summary>
        private static string InHospital(string id, string dept, int bed, string admission)
        {
            return "insert into PATS_IN_HOSPITAL (PATIENT_ID, VISIT_ID, DEPT_CODE, BED_NO, ADMISSION_DATE_TIME, DIAGNOSIS) values ('" + id + "', 1, '" + dept + "', " + bed + ", '" + admission + "', '诊断" + id + "')";
        }

        /// <summary>
        /// Admission time and department D1 are fixed, and a later test expects D1 back. A null
        /// discharge writes SQL null, which the tests use for a patient not yet discharged.
        /// </summary>
        private static string Visit(string id, int visit, string discharge)
        {
            return "insert into PAT_VISIT (PATIENT_ID, VISIT_ID, ADMISSION_DATE_TIME, DEPT_ADMISSION_TO, DISCHARGE_DATE_TIME) values ('" + id + "', " + visit + ", '2025-02-01 08:00:00', 'D1', " + (discharge == null ? "null" : "'" + discharge + "'") + ")";
        }

        /// <summary>
        /// Every request gets the same time, 10:00 on the day after Day, which the assertions on
        /// request times expect.
        /// </summary>
        private static string OnLine(string id, int visit, string status, string doctor)
        {
            return "insert into MR_ON_LINE (PATIENT_ID, VISIT_ID, STATUS, REQUEST_DOCTOR_ID, REQUEST_DATE_TIME) values ('" + id + "', " + visit + ", '" + status + "', '" + doctor + "', '2025-03-02 10:00:00')";
        }

        [Fact]
        public void CancelSubmitMrRecRules_numbers_saves_and_searches_cancelled_submissions()
        {
            // The numbering must give n1 and then n1 + 1 on two calls in a row; the saved rows
            // reuse these numbers.
            Db.Exec("delete from CANCEL_SUBMIT_MR_REC");
            int n1, n2;
            using (ISession session = Db.Open())
            {
                CancelSubmitMrRecRules rules = new CancelSubmitMrRecRules(new CancelSubmitMrRecDAO(session));
                rules.SetValidate(new CancelSubmitMrRecValidate());
                n1 = rules.FetchNewCancelSubmitMrRecNo();
                n2 = rules.FetchNewCancelSubmitMrRecNo();
                Assert.Equal(n1 + 1, n2);
                Assert.Equal(2, rules.SaveCancelSubmitMrRec(new IHDCancelSubmitMrRecList {
                    new IHDCancelSubmitMrRec { nSerialNo = n1, strPatientId = "P1", nVisitId = 1, bIsClinicVisit = false, strSubmitDeptCode = "D1", strSubmitDoctorId = "DOC1", dtCancelSubmitDate = Day.AddHours(23.5), strOperator = "OP" },
                    new IHDCancelSubmitMrRec { nSerialNo = n2, strPatientId = "P2", nVisitId = 2, strSubmitDeptCode = "D1", strSubmitDoctorId = "DOC2", dtCancelSubmitDate = Day.AddDays(1) } }));
            }
            using (ISession session = Db.Open())
            {
                CancelSubmitMrRecRules rules = new CancelSubmitMrRecRules(new CancelSubmitMrRecDAO(session));
                rules.SetValidate(new CancelSubmitMrRecValidate());
                IHDCancelSubmitMrRecList lst = new IHDCancelSubmitMrRecList();
                // The To bound is Day itself, earlier than From, yet the row cancelled at 23:30 on
                // Day is expected to match and the row at the next midnight is not.
                Assert.Equal(1, rules.SearchCancelSubmitMrRec(new IHDCancelSubmitMrRecQry { strSubmitDeptCode = "D1", dtCancelSubmitDateFrom = Day.AddHours(12), dtCancelSubmitDateTo = Day }, ref lst));
                Assert.Equal(n1, lst[0].nSerialNo);
                // The first row stored false and reads false back; the second row never set the
                // flag and reads null, so the flag is nullable end to end.
                Assert.Equal(false, lst[0].bIsClinicVisit);
                Assert.Equal("OP", lst[0].strOperator);
                Assert.Equal(1, rules.SearchCancelSubmitMrRec(new IHDCancelSubmitMrRecQry { strSubmitDoctorId = "DOC2" }, ref lst));
                Assert.Equal("P2", lst[0].strPatientId);
                Assert.Null(lst[0].bIsClinicVisit);
                // A null list is refused with the parameter exception, not the general database
                // exception used elsewhere.
                Assert.Throws<CIHDDBInvalidParamExp>(() => rules.SaveCancelSubmitMrRec(null));
            }
        }

        [Fact]
        public void IHDStudyCaseInfoListRule_reads_a_doctors_online_records_with_their_first_discharge_diagnosis()
        {
            // P1 visit 1 has a type '3' and a type '1' diagnosis, both numbered 1; P2's only
            // diagnosis is type '3' but numbered 2. Of the three requests, only P1 visit 1 and P2
            // visit 1 have status "1".
            Db.Exec("delete from MR_ON_LINE", "delete from PAT_MASTER_INDEX", "delete from DIAGNOSIS",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME, SEX, NAME_PHONETIC, DATE_OF_BIRTH, CHARGE_TYPE, INP_NO) values ('P1', '张三', '男', 'ZHANG SAN', '1980-05-06 00:00:00', '自费', 'Z1')",
                Pmi("P2", "李四"),
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P1', 1, '3', 1, '肺炎')",
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P1', 1, '1', 1, '发热')",
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P2', 1, '3', 2, '咳嗽')",
                OnLine("P1", 1, "1", "DOC1"), OnLine("P2", 1, "1", "DOC1"), OnLine("P1", 2, "2", "DOC1"));
            using (ISession session = Db.Open())
            {
                IHDStudyCaseInfoListRule rules = new IHDStudyCaseInfoListRule(new IHDStudyCaseInfoListDAO(session));
                rules.SetValidate(new IHDStudyCaseInfoListValidater());
                IHDStudyCaseInfoList lst = new IHDStudyCaseInfoList();
                // Two rows: P1's third request has status "2" and is left out by the status
                // filter.
                Assert.Equal(2, rules.GetAllStudyCaseInfo("DOC1", "1", ref lst));
                IHDStudyCaseInfo p1 = lst.Single(s => s.strPatientID == "P1");
                // P1 gets 肺炎, its type '3' diagnosis, not the type '1' one; the status is the enum
                // value of the character '1'.
                Assert.Equal(new object[] { 1, "张三", "ZHANG SAN", new DateTime(1980, 5, 6), "自费", "Z1", "肺炎", (IHDEnumMROnLineStatus)'1', new DateTime(2025, 3, 2, 10, 0, 0) },
                    new object[] { p1.nVisitId, p1.strName, p1.strNamePhonetic, p1.dtDateOfBirth, p1.strChargeType, p1.strInpNo, p1.strDiagnosisDesc, p1.eStatus, p1.dtRequestDateTime });
                // P2's type '3' diagnosis carries number 2, and the expected null shows that only
                // diagnosis number 1 is picked.
                Assert.Null(lst.Single(s => s.strPatientID == "P2").strDiagnosisDesc);
                Assert.Throws<CIHDDBException>(() => rules.GetAllStudyCaseInfo("", "1", ref lst));
            }
        }

        [Fact]
        public void IHDSubmitRecordListRule_lists_and_counts_visits_with_no_or_a_C_record()
        {
            // Discharges fall on Day, Day + 4, Day + 1 and Day + 31. MR_INDEX holds P1 visit 1
            // with status C and P1 visit 2 with status O, and P2 and P3 have no record.
            Db.Exec("delete from PAT_VISIT", "delete from PAT_MASTER_INDEX", "delete from MR_INDEX", "delete from USERS",
                Visit("P1", 1, "2025-03-01 10:00:00"), Visit("P1", 2, "2025-03-05 10:00:00"), Visit("P2", 1, "2025-03-02 10:00:00"), Visit("P3", 1, "2025-04-01 10:00:00"),
                Pmi("P1", "张三", "Z1"), Pmi("P2", "李四", "Z2"), Pmi("P3", "王五", "Z3"),
                "insert into MR_INDEX (PATIENT_ID, VISIT_ID, MR_STATUS, SUBMIT_DOCTOR_ID) values ('P1', 1, 'C', 'DOC1')",
                "insert into MR_INDEX (PATIENT_ID, VISIT_ID, MR_STATUS, SUBMIT_DOCTOR_ID) values ('P1', 2, 'O', 'DOC1')",
                "insert into USERS (DB_USER, USER_NAME) values ('DOC1', '赵医生')");
            using (ISession session = Db.Open())
            {
                IHDSubmitRecordListRule rules = new IHDSubmitRecordListRule(new IHDSubmitRecordListDAO(session));
                rules.SetValidate(new IHDSubmitRecordListValidater());
                IHDSubmitRecordQry qry = new IHDSubmitRecordQry { dtDischargeDateTimeFrom = Day, dtDischargeDateTimeto = Day.AddDays(10) };
                IHDSubmitRecordList lst = new IHDSubmitRecordList();
                // The bounds cover Day to Day + 10, which drops P3 (Day + 31). P1 visit 2 is
                // dropped for its O record, leaving P1 visit 1 (C) and P2 visit 1 (no record),
                // ordered by discharge time.
                Assert.Equal(2, rules.SearchSubmitRecord(qry, ref lst));
                // P2 has no record, so its doctor id and name are null and add nothing; that
                // leaves three spaces in a row.
                Assert.Equal(new[] { "P1 1 张三 DOC1 赵医生 2025/3/1 10:00:00", "P2 1 李四   2025/3/2 10:00:00" },
                    lst.Select(r => r.strPatientId + " " + r.nVisitId + " " + r.strName + " " + r.strSubmitDoctorID + " " + r.strSubmitDoctorName + " " + r.dtDischargeDateTime));
                int nCount = 0;
                Assert.Equal(2, rules.SearchSubmitRecordCount(qry, ref nCount));
                qry.strInPNo = "Z2";
                // Filtering by inpatient number Z2 leaves P2 alone, both in the count and in the
                // list.
                Assert.Equal(1, rules.SearchSubmitRecordCount(qry, ref nCount));
                Assert.Equal(1, rules.SearchSubmitRecord(qry, ref lst));
                Assert.Equal("P2", lst[0].strPatientId);
                Assert.Throws<CIHDDBException>(() => rules.SearchSubmitRecord(null, ref lst));
            }
        }

        [Fact]
        public void InHospitalPatMRListRule_lists_in_hospital_records_by_department_or_requesting_doctor()
        {
            // Beds are P1 3, P2 1 and P3 1; P1 and P3 are in D1 and P2 in D2. Only P1 has an
            // MR_INDEX row, and only P2 has an online request.
            Db.Exec("delete from PATS_IN_HOSPITAL", "delete from PAT_MASTER_INDEX", "delete from MR_INDEX", "delete from MR_ON_LINE",
                InHospital("P1", "D1", 3, "2025-03-01 08:00:00"), InHospital("P2", "D2", 1, "2025-03-01 08:00:00"), InHospital("P3", "D1", 1, "2025-03-01 08:00:00"),
                Pmi("P1", "张三"), Pmi("P2", "李四"), Pmi("P3", "王五"),
                "insert into MR_INDEX (PATIENT_ID, VISIT_ID, MR_STATUS) values ('P1', 1, 'C')", OnLine("P2", 1, "1", "DOC1"));
            using (ISession session = Db.Open())
            {
                InHospitalPatMRListRule rules = new InHospitalPatMRListRule(new InHospitalPatMRListDAO(session));
                IHDMRInfoList lst = new IHDMRInfoList();
                Assert.Equal(2, rules.GetInHospitalPatMR(new IHDInHospitalMRQry { strListDeptCode = new List<string> { "D1" } }, ref lst));
                // P3 comes before P1 in department D1, which fits ordering by bed number, 1 before
                // 3.
                Assert.Equal(new[] { "P3", "P1" }, lst.Select(m => m.strPatientID));
                // P3 has no MR_INDEX row, so its status is null.
                Assert.Equal(new IHDEnumMRIndexStatus?[] { null, (IHDEnumMRIndexStatus)'C' }, lst.Select(m => m.eMRStatus));
                Assert.Equal(3, lst[1].nBedNo);
                // Searching by requesting doctor finds P2 through its MR_ON_LINE row, even though
                // P2 is in another department.
                Assert.Equal(1, rules.GetInHospitalPatMR(new IHDInHospitalMRQry { strRequestDoctorID = "DOC1" }, ref lst));
                Assert.Equal("李四", lst[0].strName);
                // An empty query, with no department and no doctor, is rejected.
                Assert.Throws<CIHDDBException>(() => rules.GetInHospitalPatMR(new IHDInHospitalMRQry(), ref lst));
            }
        }

        [Fact]
        public void MedicalQcMsgRule_updates_the_status_and_ask_time_of_one_message()
        {
            Db.Exec("delete from MEDICAL_QC_MSG",
                "insert into MEDICAL_QC_MSG (PATIENT_ID, VISIT_ID, ISSUED_DATE_TIME, QC_MSG_CODE, MSG_STATUS) values ('P1', 1, '2025-03-01 09:00:00', 'Q1', 0)",
                "insert into MEDICAL_QC_MSG (PATIENT_ID, VISIT_ID, ISSUED_DATE_TIME, QC_MSG_CODE, MSG_STATUS) values ('P1', 1, '2025-03-01 09:00:00', 'Q2', 0)");
            using (ISession session = Db.Open())
            {
                MedicalQcMsgDAO dao = new MedicalQcMsgDAO(session);
                MedicalQcMsgRule rules = new MedicalQcMsgRule(dao);
                rules.SetValidate(new MedicalQcMsgValidater());
                IHDMedicalQCMSG msg = new IHDMedicalQCMSG { strPatientId = "P1", nVisitId = 1, dtIssuedDateTime = Day.AddHours(9), strQCMSGCode = "Q1", nMSGStatus = 1, dtAskDateTime = Day.AddHours(11) };
                // Only Q1 matches the patient, visit, issue time and code, so one row changes.
                Assert.Equal(1, rules.UpdateMedicalQCMSG(msg));
                msg.strQCMSGCode = "Q9";
                // Code Q9 matches no row, so the update returns 0 and does not throw.
                Assert.Equal(0, rules.UpdateMedicalQCMSG(msg));
                msg.dtAskDateTime = null;
                // A null ask time throws.
                Assert.Throws<CIHDDBException>(() => rules.UpdateMedicalQCMSG(msg));
                // The final read shows Q2 with status 2 and Q1 still at 1. So the entry keyed
                // "#set#msgstatus" gave the assigned value, and the other entries picked Q2.
                Assert.Equal(1, dao.UpdateWithHql(new Dictionary<string, object> { { "#set#msgstatus", 2 }, { "patientid", "P1" }, { "qcmsgcode", "Q2" } }));
            }
            // Q2's ask time is still null, so nothing follows the space after its status.
            Assert.Equal("Q1 1 2025-03-01 11:00:00,Q2 2 ", Scalar("select group_concat(QC_MSG_CODE || ' ' || MSG_STATUS || ' ' || to_char(ASK_DATE_TIME, 'yyyy-MM-dd hh24:mi:ss') order by QC_MSG_CODE separator ',') from MEDICAL_QC_MSG"));
        }

        [Fact]
        public void LANNEVELMedicalQCMSGExpListDAO_loads_the_rows_of_its_sql()
        {
            Db.Exec("delete from MEDICAL_QC_MSG",
                "insert into MEDICAL_QC_MSG (PATIENT_ID, VISIT_ID, ISSUED_DATE_TIME, QC_MSG_CODE, MSG_STATUS) values ('P1', 1, '2025-03-01 09:00:00', 'Q1', 0)");
            using (ISession session = Db.Open())
            {
                IList lst = new LANNEVELMedicalQCMSGExpListDAO(session).Load("select PATIENT_ID, QC_MSG_CODE from MEDICAL_QC_MSG");
                // Each row comes back as an object array, in the column order of the select.
                Assert.Equal(new object[] { "P1", "Q1" }, (object[])lst[0]);
            }
        }

        [Fact]
        public void MrIndexRule_inserts_reads_and_updates_the_record_status()
        {
            Db.Exec("delete from MR_INDEX");
            using (ISession session = Db.Open())
            {
                MrIndexDAO dao = new MrIndexDAO(session);
                MrIndexRule rules = new MrIndexRule(dao);
                rules.SetValidate(new MrIndexValidater());
                // The second insert sets only the key, so its status, doctor and path stay null.
                Assert.Equal(1, rules.InsertMrIndex(new IHDMRIndex { strPatientID = "P1", nVistiID = 1, eMRStatus = (IHDEnumMRIndexStatus)'O', strAccessPath = @"\\mr\p1", strSubmitDoctorID = "DOC1", dtLastAccessDateTime = Day }));
                rules.InsertMrIndex(new IHDMRIndex { strPatientID = "P1", nVistiID = 2 });
                IHDEnumMRIndexStatus? e = null;
                Assert.Equal(1, rules.GetMRIndexStatus("P1", 1, ref e));
                Assert.Equal((IHDEnumMRIndexStatus)'O', e);
                // A row that exists with a null status returns 1 and sets e to null; a missing
                // patient returns 0.
                Assert.Equal(1, rules.GetMRIndexStatus("P1", 2, ref e));
                Assert.Null(e);
                Assert.Equal(0, rules.GetMRIndexStatus("P9", 1, ref e));
                Assert.Equal(1, rules.UpdateMRIndexStatus("P1", 1, "DOC2", (IHDEnumMRIndexStatus)'C'));
                Assert.Equal(0, rules.UpdateMRIndexStatus("P9", 1, "DOC2", (IHDEnumMRIndexStatus)'C'));
                // The "#set#mrstatus" entry sets visit 2 to R, and patientid and visitid pick the
                // row.
                Assert.Equal(1, dao.UpdateWithHql(new Dictionary<string, object> { { "#set#mrstatus", "R" }, { "patientid", "P1" }, { "visitid", 2 } }));
                // An insert with no key fields throws.
                Assert.Throws<CIHDDBException>(() => rules.InsertMrIndex(new IHDMRIndex()));
            }
            // The expected text has doubled backslashes for the C# literal and equals the verbatim
            // path. Visit 2's null doctor and path leave two trailing spaces.
            Assert.Equal("1 C DOC2 \\\\mr\\p1,2 R  ", Scalar("select group_concat(VISIT_ID || ' ' || MR_STATUS || ' ' || SUBMIT_DOCTOR_ID || ' ' || ACCESS_PATH order by VISIT_ID separator ',') from MR_INDEX"));
        }

        [Fact]
        public void PatMRReportRule_splits_a_doctors_online_records_into_in_hospital_and_discharged()
        {
            // DOC1 has requests for P1 and P2, and DOC2 for P3. P1 and P3 are in hospital. P1's
            // visit has no discharge, while P2 and P3 are discharged.
            Db.Exec("delete from MR_ON_LINE", "delete from PAT_MASTER_INDEX", "delete from PATS_IN_HOSPITAL", "delete from PAT_VISIT",
                OnLine("P1", 1, "1", "DOC1"), OnLine("P2", 1, "1", "DOC1"), OnLine("P3", 1, "1", "DOC2"),
                Pmi("P1", "张三"), Pmi("P2", "李四"), Pmi("P3", "王五"),
                InHospital("P1", "D1", 5, "2025-03-01 08:00:00"), InHospital("P3", "D1", 6, "2025-03-01 08:00:00"),
                Visit("P1", 1, null), Visit("P2", 1, "2025-03-01 10:00:00"), Visit("P3", 1, "2025-03-01 10:00:00"));
            using (ISession session = Db.Open())
            {
                PatMRReportRule rules = new PatMRReportRule(new PatMRReportDAO(session));
                IHDUnArrangedInHospitalPatMRList lstIn = new IHDUnArrangedInHospitalPatMRList();
                // Only P1 is both in hospital and requested by DOC1; its request time is the fixed
                // one from OnLine.
                Assert.Equal(1, rules.GetUnArrangedInHospitalPatMR("DOC1", ref lstIn));
                Assert.Equal("P1 张三 D1 5 2025/3/2 10:00:00", lstIn[0].strPatientID + " " + lstIn[0].strName + " " + lstIn[0].strDeptCode + " " + lstIn[0].nBedNo + " " + lstIn[0].dtRequestDateTime);
                IHDDischargedMRlist lstOut = new IHDDischargedMRlist();
                // Only P2 is both discharged and requested by DOC1: P1 has no discharge time and
                // P3 belongs to DOC2.
                Assert.Equal(1, rules.GetDischargedPatMR("DOC1", ref lstOut));
                Assert.Equal("P2 李四 2025/3/1 10:00:00", lstOut[0].strPatientID + " " + lstOut[0].strName + " " + lstOut[0].dtDischargeDateTime);
                Assert.Throws<CIHDDBException>(() => rules.GetDischargedPatMR("", ref lstOut));
            }
        }

        [Fact]
        public void PatRecordListRule_counts_lists_and_pages_a_patients_records()
        {
            // P1 has visits discharged on Day and Day + 4; P2's visit has no discharge. Only P1
            // visit 1 has an MR_INDEX row.
            Db.Exec("delete from PAT_VISIT", "delete from PAT_MASTER_INDEX", "delete from MR_INDEX",
                Visit("P1", 1, "2025-03-01 10:00:00"), Visit("P1", 2, "2025-03-05 10:00:00"), Visit("P2", 1, null),
                Pmi("P1", "张三", "Z1"), Pmi("P2", "李四", "Z2"),
                "insert into MR_INDEX (PATIENT_ID, VISIT_ID, MR_STATUS) values ('P1', 1, 'C')");
            using (ISession session = Db.Open())
            {
                PatRecordListRule rules = new PatRecordListRule(new PatRecordListDAO(session));
                IHDPatRecordQry qry = new IHDPatRecordQry { strInpNo = "Z1" };
                int nCount = 0, nPageCount = 0;
                Assert.Equal(2, rules.SearchPatRecordCount(qry, ref nCount));
                IHDPatRecordList lst = new IHDPatRecordList();
                // Both P1 visits come back in visit order. Visit 2 has no MR_INDEX row, so its
                // status is null.
                Assert.Equal(2, rules.SearchPatRecord(qry, ref lst));
                Assert.Equal(new IHDEnumMRIndexStatus?[] { (IHDEnumMRIndexStatus)'C', null }, lst.Select(r => r.eMRStatus));
                Assert.Equal("P1 2 张三 D1 2025/3/5 10:00:00", lst[1].strPatientID + " " + lst[1].nVisitID + " " + lst[1].strName + " " + lst[1].strDeptAdmissionTo + " " + lst[1].dtDischargeDateTime);
                // With the two rows counted above, this call returns one row and two pages, and
                // the row is visit 2.
                Assert.Equal(1, rules.SearchPatRecord(2, 1, nCount, ref nPageCount, qry, ref lst));
                Assert.Equal(2, nPageCount);
                Assert.Equal(2, lst[0].nVisitID);
                // From Day + 2 with no other filter: P1 visit 1 (Day) is too early and P2 has no
                // discharge, leaving P1 visit 2.
                Assert.Equal(1, rules.SearchPatRecordCount(new IHDPatRecordQry { dtDischargeDateTimeFrom = Day.AddDays(2) }, ref nCount));
                Assert.Throws<CIHDDBException>(() => rules.SearchPatRecord(null, ref lst));
            }
        }

        [Fact]
        public void TransferringMRListRule_lists_patients_transferred_out_and_not_yet_received()
        {
            // All three left D1, P1 and P2 for D2 and P3 for D3. P2 now lies in D2, while P1 and
            // P3 are still in D1.
            Db.Exec("delete from TRANSFER", "delete from PATS_IN_HOSPITAL", "delete from PAT_MASTER_INDEX", "delete from MR_INDEX",
                "insert into TRANSFER (PATIENT_ID, VISIT_ID, DEPT_STAYED, DEPT_TRANSFERED_TO, ADMISSION_DATE_TIME, DISCHARGE_DATE_TIME) values ('P1', 1, 'D1', 'D2', '2025-03-01 08:00:00', '2025-03-03 08:00:00')",
                "insert into TRANSFER (PATIENT_ID, VISIT_ID, DEPT_STAYED, DEPT_TRANSFERED_TO, ADMISSION_DATE_TIME, DISCHARGE_DATE_TIME) values ('P2', 1, 'D1', 'D2', '2025-03-01 08:00:00', '2025-03-03 08:00:00')",
                "insert into TRANSFER (PATIENT_ID, VISIT_ID, DEPT_STAYED, DEPT_TRANSFERED_TO, ADMISSION_DATE_TIME, DISCHARGE_DATE_TIME) values ('P3', 1, 'D1', 'D3', '2025-03-01 08:00:00', '2025-03-03 08:00:00')",
                InHospital("P1", "D1", 2, "2025-03-01 08:00:00"), InHospital("P2", "D2", 1, "2025-03-01 08:00:00"), InHospital("P3", "D1", 1, "2025-03-01 08:00:00"),
                Pmi("P1", "张三"), Pmi("P2", "李四"), Pmi("P3", "王五"));
            using (ISession session = Db.Open())
            {
                TransferringMRListRule rules = new TransferringMRListRule(new TransferringMRListDAO(session));
                IHDMRInfoList lst = null;
                // For receiving department D2, only P1 counts: it was sent there but still lies in
                // D1, while P2 is already in D2.
                Assert.Equal(1, rules.GetTransferringMR(new IHDTransferringMRQry { strListDeptCode = new List<string> { "D2" } }, ref lst));
                Assert.Equal("P1 张三 D1", lst[0].strPatientID + " " + lst[0].strName + " " + lst[0].strDeptCode);
                // With no department, P1 and P3 both qualify, since each is still in its old
                // department. They come in bed order: P3 in bed 1, then P1 in bed 2.
                Assert.Equal(2, rules.GetTransferringMR(new IHDTransferringMRQry(), ref lst));
                Assert.Equal(new[] { "P3", "P1" }, lst.Select(m => m.strPatientID));
            }
        }

        [Fact]
        public void NewInPatsListRule_lists_the_patients_admitted_to_a_department_since_a_time()
        {
            // Admissions fall on Day, Day + 4 and Day + 5; P1 and P2 are in D1 and P3 in D2.
            Db.Exec("delete from PATS_IN_HOSPITAL", "delete from PAT_MASTER_INDEX",
                InHospital("P1", "D1", 1, "2025-03-01 08:00:00"), InHospital("P2", "D1", 2, "2025-03-05 08:00:00"), InHospital("P3", "D2", 3, "2025-03-06 08:00:00"),
                Pmi("P1", "张三"), Pmi("P2", "李四"), Pmi("P3", "王五"));
            using (ISession session = Db.Open())
            {
                NewInPatsListRule rules = new NewInPatsListRule(new NewInPatsListDAO(session));
                IHDInPatBasicInfoList lst = new IHDInPatBasicInfoList();
                // From Day + 1 in D1, P1 (Day) is too early and P3 is in another department, so
                // only P2 is left. Its diagnosis is the text InHospital built.
                Assert.Equal(1, rules.GetNewInPats(new IHDNewInPatsQry { strDeptCode = "D1", dtAdmissionDateTimeFrom = Day.AddDays(1) }, ref lst));
                Assert.Equal("P2 李四 D1 2 诊断P2 2025/3/5 8:00:00", lst[0].strPatientID + " " + lst[0].strName + " " + lst[0].strDeptCode + " " + lst[0].nBedNo + " " + lst[0].strDiagnosis + " " + lst[0].dtAdmissionDateTime);
                // An empty query has no filter and returns all three patients, while a null query
                // throws.
                Assert.Equal(3, rules.GetNewInPats(new IHDNewInPatsQry(), ref lst));
                Assert.Throws<CIHDDBException>(() => rules.GetNewInPats(null, ref lst));
            }
        }

        [Fact]
        public void InfectDiagReportRule_inserts_reads_with_the_department_name_and_updates_a_report()
        {
            // DEPT_DICT gives D1 its name, which the read is expected to return as the department
            // name.
            Db.Exec("delete from INFECT_DIAG_REPORT", "delete from DEPT_DICT", "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D1', '内科')");
            using (ISession session = Db.Open())
            {
                InfectDiagReportDAO dao = new InfectDiagReportDAO(session);
                InfectDiagReportRule rules = new InfectDiagReportRule(dao);
                rules.SetValidate(new InfectDiagReportValidater());
                IHDInfectDiagRepInfo info = new IHDInfectDiagRepInfo { strPatientID = "P1", dtReportDate = Day, nVisitId = 1, strName = "张三", strPresenceDept = "D1", strInfectName = "乙肝", dtDiagDate = Day.AddDays(-1) };
                Assert.Equal(1, rules.InsertInfectDiagRepInfo(info));
                // A second report for visit 2, used below to check a load of two rows and a delete
                // of one.
                rules.InsertInfectDiagRepInfo(new IHDInfectDiagRepInfo { strPatientID = "P1", dtReportDate = Day.AddDays(1), nVisitId = 2, strPresenceDept = "D1" });
                info.strRemark = "复查";
                // The update finds the first report by its key and stores the new remark.
                Assert.Equal(1, rules.UpdateInfectDiagRepInfo(info));
                IHDInfectDiagRepInfoList lst = null;
                Assert.Equal(1, rules.GetInfectDiagRepInfo("P1", 1, ref lst));
                // The diagnosis date, Day - 1, reads back as midnight of the day before Day.
                Assert.Equal("张三 乙肝 内科 复查 2025/2/28 0:00:00", lst[0].strName + " " + lst[0].strInfectName + " " + lst[0].strPresenceDeptName + " " + lst[0].strRemark + " " + lst[0].dtDiagDate);
                Assert.Equal(2, dao.Load(new Dictionary<string, object> { { "patientid", "P1" } }).Count);
                // Load with patient and visit gives exactly the visit 2 report, which Single
                // requires, and that row is deleted.
                dao.Del(dao.Load(new Dictionary<string, object> { { "patientid", "P1" }, { "visitid", 2 } }).Single());
                Assert.Throws<CIHDDBException>(() => rules.GetInfectDiagRepInfo("", 1, ref lst));
            }
            // One remark value is left, the one set by the update.
            Assert.Equal("复查", Scalar("select group_concat(REMARK order by REPORT_DATE separator ',') from INFECT_DIAG_REPORT"));
        }

        [Fact]
        public void MrOnLineRule_inserts_reads_hands_over_and_deletes_a_request()
        {
            Db.Exec("delete from MR_ON_LINE");
            using (ISession session = Db.Open())
            {
                MrOnLineDAO dao = new MrOnLineDAO(session);
                MrOnLineRule rules = new MrOnLineRule(dao);
                rules.SetValidate(new MrOnLineValidater());
                Assert.Equal(1, rules.InsertMROnLine(new IHDMROnLine { strPatientID = "P1", nVisitID = 1, strRequestDoctorID = "DOC1", dtRequestDateTime = Day, eStatus = (IHDEnumMROnLineStatus)'1' }));
                // The second request has no time and no status.
                rules.InsertMROnLine(new IHDMROnLine { strPatientID = "P2", nVisitID = 1, strRequestDoctorID = "DOC1" });
                IHDMROnLineList lst = new IHDMROnLineList();
                Assert.Equal(2, rules.GetMROnLineStatus(new IHDMROnLineQry { strRequestDoctorID = "DOC1" }, ref lst));
                Assert.Equal((IHDEnumMROnLineStatus)'1', lst.Single(m => m.strPatientID == "P1").eStatus);
                // The last argument is the current doctor, DOC1. The request moves to DOC2 with a
                // new time and status 2.
                Assert.Equal(1, rules.UpdateMROnLine(new IHDMROnLine { strPatientID = "P1", nVisitID = 1, strRequestDoctorID = "DOC2", dtRequestDateTime = Day.AddDays(1), eStatus = (IHDEnumMROnLineStatus)'2' }, "DOC1"));
                // The request now belongs to DOC2, so deleting it under DOC1 finds nothing.
                Assert.Equal(0, rules.DeleteMROnLine("P1", 1, "DOC1"));
                Assert.Equal(1, rules.GetMROnLineStatus(new IHDMROnLineQry { strPatientID = "P1", nVisitID = 1, strRequestDoctorID = "DOC2" }, ref lst));
                Assert.Equal((IHDEnumMROnLineStatus)'2', lst[0].eStatus);
                Assert.Equal(1, rules.DeleteMROnLine("P1", 1, "DOC2"));
                Assert.Equal(1, dao.UpdateWithHql(new Dictionary<string, object> { { "#set#status", "3" }, { "patientid", "P2" } }));
                // Clearing the session drops its loaded objects, so the next query reads the
                // status written by UpdateWithHql from the database.
                session.Clear();
                Assert.Equal("3", ((ModelMapping.MrOnLine)dao.GetRecord("from MrOnLine m where m.Id.PatientId='P2'")[0]).Status);
                dao.Del("delete from MR_ON_LINE where PATIENT_ID='P2'");
            }
            // Convert.ToInt64 makes the comparison hold whatever integer type the count comes back
            // as.
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from MR_ON_LINE")));
        }

        [Fact]
        public void StudyMRListRule_finds_discharged_records_by_diagnosis_and_discharge_time()
        {
            // Discharges fall on Day, Day + 31 and none for P3. All three type '3' diagnoses
            // contain 肺炎, but P1's has more text around it.
            Db.Exec("delete from PAT_VISIT", "delete from PAT_MASTER_INDEX", "delete from DIAGNOSIS",
                Visit("P1", 1, "2025-03-01 10:00:00"), Visit("P2", 1, "2025-04-01 10:00:00"), Visit("P3", 1, null),
                Pmi("P1", "张三"), Pmi("P2", "李四"), Pmi("P3", "王五"),
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P1', 1, '3', 1, '社区获得性肺炎')",
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P2', 1, '3', 1, '肺炎')",
                "insert into DIAGNOSIS (PATIENT_ID, VISIT_ID, DIAGNOSIS_TYPE, DIAGNOSIS_NO, DIAGNOSIS_DESC) values ('P3', 1, '3', 1, '肺炎')");
            using (ISession session = Db.Open())
            {
                StudyMRListRule rules = new StudyMRListRule(new StudyMRListDAO(session));
                IHDBasicMRInfoList lst = new IHDBasicMRInfoList();
                // From Day - 30 to Day + 15, only P1 is left: P2 falls outside and P3 has no
                // discharge. P1's longer diagnosis still matches, so the text is matched as
                // contained.
                Assert.Equal(1, rules.GetStudyMR(new IHDStudyMRQry { strDiagnosisDesc = "肺炎", dtDischargeDateTimeFrom = Day.AddDays(-30), dtDischargeDateTimeTo = Day.AddDays(15) }, ref lst));
                Assert.Equal("P1 张三 社区获得性肺炎 2025/3/1 10:00:00", lst[0].strPatientID + " " + lst[0].strName + " " + lst[0].strDiagnosisDesc + " " + lst[0].dtDischargeDateTime);
                // Without dates, two of the three patients match; P3's visit has no discharge.
                Assert.Equal(2, rules.GetStudyMR(new IHDStudyMRQry { strDiagnosisDesc = "肺炎" }, ref lst));
            }
        }

        [Fact]
        public void MrFileIndexInfoListRule_lists_the_files_of_a_patient_or_of_one_visit()
        {
            // The rows are inserted file 2 first, and only that file has a topic, creator and
            // creation time.
            Db.Exec("delete from MR_FILE_INDEX",
                "insert into MR_FILE_INDEX (PATIENT_ID, VISIT_ID, FILE_NO, FILE_NAME, TOPIC, CREATOR_ID, CREATE_DATE_TIME) values ('P1', 1, 2, 'f2', '病程记录', 'DOC1', '2025-03-02 09:00:00')",
                "insert into MR_FILE_INDEX (PATIENT_ID, VISIT_ID, FILE_NO, FILE_NAME, TOPIC) values ('P1', 1, 1, 'f1', '入院记录')",
                "insert into MR_FILE_INDEX (PATIENT_ID, VISIT_ID, FILE_NO, FILE_NAME) values ('P1', 2, 1, 'g1')",
                "insert into MR_FILE_INDEX (PATIENT_ID, VISIT_ID, FILE_NO, FILE_NAME) values ('P2', 1, 1, 'h1')");
            using (ISession session = Db.Open())
            {
                MrFileIndexInfoListRule rules = new MrFileIndexInfoListRule(new MrFileIndexInfoListDAO(session));
                IHDDBMrFileIndexList lst = new IHDDBMrFileIndexList();
                // The second item is file 2, so the list is ordered by file number, not by
                // insertion.
                Assert.Equal(2, rules.GetMrFileIndexInfo(new IHDMrFileIndexQry { strPatientID = "P1", nVisitID = 1 }, ref lst));
                Assert.Equal("f2 病程记录 DOC1 2025/3/2 9:00:00", lst[1].strFileName + " " + lst[1].strTopic + " " + lst[1].strCreatorID + " " + lst[1].dtCreateDateTime);
                // Without a visit, all three of P1's files come back from both visits; P2's file
                // is left out.
                Assert.Equal(3, rules.GetMrFileIndexInfo(new IHDMrFileIndexQry { strPatientID = "P1" }, ref lst));
                Assert.Throws<CIHDDBException>(() => rules.GetMrFileIndexInfo(new IHDMrFileIndexQry(), ref lst));
            }
        }
    }
}
