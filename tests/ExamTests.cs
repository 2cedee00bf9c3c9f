/*
 * Integration tests that run the exam rule and DAO classes against a database through NHibernate
 * sessions, and check what each call returns and what it writes. Each test clears and seeds its
 * tables with literal SQL through Db.Exec. It then opens a session with Db.Open and passes a rules
 * object, built on a DAO over that session, through the Rules helper along with its validate
 * object. It calls the rule methods and asserts on the returned counts and on the objects filled
 * through ref parameters. Many tests end with a Scalar query after the session has closed, so the
 * asserted text is what the writes left in the table. The Info and View aliases tell apart the
 * classes of the same name that both namespaces define.
 */
using System;
using System.Linq;
using DataDeal.IHDDataView;
using DataDeal.IHDExamInfo;
using EMRS.DataModel;
using NHibernate;
using Xunit;
using Info = DataDeal.IHDExamInfo;
using View = DataDeal.IHDDataView;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    /// <summary>
    /// Each fact deletes its own tables before seeding, so none depends on rows left by another.
    /// FetchNewMediaArchiveNo is the one that seeds nothing.
    /// </summary>
    public class ExamTests
    {
        /// <summary>
        /// A native select over dual of n columns, null but for the (index, literal) pairs given
        /// (a typed null: a column of bare nulls has no type that NHibernate can read).
        /// </summary>
        private static string Row(int n, params object[] pairs)
        {
            // Every column starts as the typed null, and the pairs then overwrite chosen
            // positions. Several Row calls joined with union all therefore line up column for
            // column.
            string[] cols = Enumerable.Repeat("cast(null as char(1))", n).ToArray();
            // pairs is read two at a time: a boxed int index, then the SQL text for that column.
            // An odd count throws on the missing literal, an index outside 0..n-1 throws, and a
            // non-int index fails the unboxing cast.
            for (int i = 0; i < pairs.Length; i += 2)
                cols[(int)pairs[i]] = (string)pairs[i + 1];
            // Each column is aliased c plus its position. For example, Row(3, 1, "'E1'") gives
            // select cast(null as char(1)) c0,'E1' c1,cast(null as char(1)) c2 from dual: one row
            // whose only non-null value sits in the second column.
            return "select " + string.Join(",", cols.Select((c, i) => c + " c" + i)) + " from dual";
        }

        /// <summary>
        /// Looks up one setting by address and checks every field it fills.
        /// </summary>
        [Fact]
        public void GetDicomSettingInfo_reads_the_setting_of_an_address()
        {
            // Two settings with different addresses are seeded, so the lookup must pick the row
            // whose address matches rather than the only row.
            Db.Exec("delete from DICOM_SETTING_INFO",
                "insert into DICOM_SETTING_INFO values ('127.0.0.1', 'PACS_AE', 104, '1.2.840.10008.1.2')",
                "insert into DICOM_SETTING_INFO values ('127.0.0.2', 'OTHER', 105, null)");
            using (ISession s = Db.Open())
            {
                IHDDicomSettingInfo info = null;
                // The call returns 1 when the address is found and fills info through the ref
                // parameter, which starts as null.
                Assert.Equal(1, Rules(new DicomSettingInfoRules(new DicomSettingInfoDAO(s)), new DicomSettingInfoValidate())
                    .GetDicomSettingInfo("127.0.0.1", ref info));
                // The expected values come from the first seeded row. The port is compared as an
                // int, and the address is read back into strIP.
                Assert.Equal(new object[] { "PACS_AE", 104, "127.0.0.1", "1.2.840.10008.1.2" },
                    new object[] { info.strAEName, info.nPort, info.strIP, info.strTransferSyntax });
            }
        }

        /// <summary>
        /// Checks that the data list filters on exam number and local ID together, and that a null
        /// local ID drops that filter.
        /// </summary>
        [Fact]
        public void GetExamMasterItemDataList_reads_the_data_of_an_exam_and_local_id()
        {
            // Rows 1 and 2 share exam E1 with local IDs L1 and L2, and row 3 is exam E2 with L1.
            // Filtering on both fields therefore yields one row, and on the exam alone two.
            Db.Exec("delete from EXAM_MASTER_ITEM_DATA",
                "insert into EXAM_MASTER_ITEM_DATA values (1, 'E1', 'CT', 'L1', 'JPG', '/a/1.jpg', 'DCM', '/a/1.dcm', '0')",
                "insert into EXAM_MASTER_ITEM_DATA values (2, 'E1', 'CT', 'L2', 'AVI', '/a/2.avi', null, null, '1')",
                "insert into EXAM_MASTER_ITEM_DATA values (3, 'E2', 'CT', 'L1', 'JPG', '/b/3.jpg', null, null, '0')");
            using (ISession s = Db.Open())
            {
                View.ExamMasterItemDataRules rules = Rules(new View.ExamMasterItemDataRules(new ExamMasterItemDataDAO(s)), new View.ExamMasterItemDataValidate());
                IHDExamMasterItemDataQry qry = new IHDExamMasterItemDataQry { strExamNo = "E1", strPatientLocalID = "L1" };
                IHDExamMasterItemDataList lst = null;
                // E1 with L1 matches only serial 1, which lst[0] then holds.
                Assert.Equal(1, rules.GetExamMasterItemDataList(qry, ref lst));
                IHDExamMasterItemData d = lst[0];
                // The serial is compared as 1L, so lSerialNo is a long. The columns come back in
                // the seeded order.
                Assert.Equal(new object[] { 1L, "E1", "CT", "L1", "JPG", "/a/1.jpg", "DCM", "/a/1.dcm", "0" },
                    new object[] { d.lSerialNo, d.strExamNo, d.strDicomModality, d.strPatientLocalID, d.strFirstMediaType, d.strFirstPath, d.strSecondMediaType, d.strSecondPath, d.strDataType });
                // The same query object is reused with the local ID cleared. It now matches both
                // E1 rows, and lst is filled again through the same ref.
                qry.strPatientLocalID = null;
                Assert.Equal(2, rules.GetExamMasterItemDataList(qry, ref lst));
            }
        }

        [Fact]
        public void GetExamMasterItemList_reads_the_items_of_an_exam()
        {
            // Row 2 leaves status, cost and schedule unset, and row 3 sets only serial, exam and
            // item ID, so the reads must cope with null columns.
            Db.Exec("delete from EXAM_MASTER_ITEMS",
                "insert into EXAM_MASTER_ITEMS (SERIAL_NO, EXAM_NO, EXAM_ITEM, ITEM_ID, PATIENT_LOCAL_ID, RESULT_STATUS, COSTS, REPORT_NO, SCHEDULED_DATE_TIME) values (1, 'E1', '胸部CT', 'I1', 'L1', 'N', 120.5, null, '2026-03-01 08:30:00')",
                "insert into EXAM_MASTER_ITEMS (SERIAL_NO, EXAM_NO, EXAM_ITEM, ITEM_ID, PATIENT_LOCAL_ID, REPORT_NO) values (2, 'E1', '头颅CT', 'I2', 'L1', 7)",
                "insert into EXAM_MASTER_ITEMS (SERIAL_NO, EXAM_NO, ITEM_ID) values (3, 'E2', 'I1')");
            using (ISession s = Db.Open())
            {
                View.ExamMasterItemsRules rules = Rules(new View.ExamMasterItemsRules(new View.ExamMasterItemsDAO(s)), new View.ExamMasterItemsValidate());
                IHDExamMasterItemsList lst = null;
                // Exam E1 with local ID L1 matches serials 1 and 2.
                Assert.Equal(2, rules.GetExamMasterItemList(new IHDExamMasterItemQry { strExamNo = "E1", strPatientLocalID = "L1" }, ref lst));
                // Exam E1 with item ID I1 matches serial 1 alone, and lst now holds that row for
                // the checks below.
                Assert.Equal(1, rules.GetExamMasterItemList(new IHDExamMasterItemQry { strExamNo = "E1", strItemID = "I1" }, ref lst));
                IHDExamMasterItems item = lst[0];
                // Status N reads back as Nonperform, the null REPORT_NO as 0L, and the stored
                // schedule text as a DateTime.
                Assert.Equal(new object[] { 1L, "胸部CT", IHDEnumResultStatus.Nonperform, 120.5, 0L, new DateTime(2026, 3, 1, 8, 30, 0) },
                    new object[] { item.lSerialNo, item.strExamItem, item.eResultStatus, item.dCosts, item.lReportNo, item.dtScheduledDate });
            }
        }

        /// <summary>
        /// Queries EXAM_MASTER joined with its items and image index, with and without filters.
        /// </summary>
        [Fact]
        public void GetExamInfo_joins_exam_items_and_images_of_a_patient()
        {
            // Each exam gets one master row, one item and one image index row, so each match
            // yields exactly one record.
            Db.Exec("delete from EXAM_MASTER", "delete from EXAM_ITEMS", "delete from EXAM_IMAGE_INDEX",
                "insert into EXAM_MASTER (EXAM_NO, PATIENT_ID, PATIENT_LOCAL_ID, EXAM_CLASS, EXAM_DATE_TIME) values ('E1', 'P1', 'L1', 'CT', '2026-03-01 09:00:00')",
                "insert into EXAM_MASTER (EXAM_NO, PATIENT_ID, PATIENT_LOCAL_ID, EXAM_CLASS) values ('E2', 'P2', 'L2', 'MR')",
                "insert into EXAM_ITEMS (EXAM_NO, EXAM_ITEM_NO, EXAM_ITEM) values ('E1', 1, '胸部CT')",
                "insert into EXAM_ITEMS (EXAM_NO, EXAM_ITEM_NO, EXAM_ITEM) values ('E2', 1, '头颅MR')",
                "insert into EXAM_IMAGE_INDEX values ('E1', 'DICOM')",
                "insert into EXAM_IMAGE_INDEX values ('E2', 'DICOM')");
            using (ISession s = Db.Open())
            {
                IHDExamRecordRules rules = Rules(new IHDExamRecordRules(new IHDExamRecordDAO(s)), new IHDExamRecordValidate());
                IHDExamRecordList lst = null;
                // Patient P1 with class CT selects E1 only. E2 differs in both fields.
                Assert.Equal(1, rules.GetExamInfo(new IHDExamQry { strPatientID = "P1", strExamClass = "CT" }, ref lst));
                // strExamID holds the patient local ID L1, not the exam number. The data type
                // comes from EXAM_IMAGE_INDEX and the item name from EXAM_ITEMS.
                Assert.Equal(new object[] { "L1", "CT", new DateTime(2026, 3, 1, 9, 0, 0), "胸部CT", "DICOM" },
                    new object[] { lst[0].strExamID, lst[0].strExamCLASS, lst[0].dtExamDate, lst[0].strExamItem, lst[0].strExamDataType });
                // An empty query sets no filter and returns both exams.
                Assert.Equal(2, rules.GetExamInfo(new IHDExamQry(), ref lst));
            }
        }

        /// <summary>
        /// Runs an exam through insert, read and the several update methods, then checks the stored
        /// columns.
        /// </summary>
        [Fact]
        public void ExamMasterRules_inserts_reads_and_updates_an_exam()
        {
            // SEX_DICT gets one entry so that the sex name set on the patient can come back as
            // code '1' when the exam is read.
            Db.Exec("delete from EXAM_MASTER", "delete from SEX_DICT", "insert into SEX_DICT (SEX_CODE, SEX_NAME) values ('1', '男')");
            // The enum fields are set by casting raw values, a number for the priority and a char
            // for the exam mode. The read-back can then compare those same raw values.
            IHDPatExamMaster m = new IHDPatExamMaster { strExamNo = "E1", strPatientID = "P1", nVisitID = 2, chLocalIDClass = 'I',
                ePriorityIndicator = (IHDEnumPatExamAppoPriIndi)1, eExamMode = (IHDEnumExamMode)'A', eResultStatus = IHDEnumResultStatus.Nonperform,
                strExamClass = "CT", dCosts = 80.5, dtReqDateTime = new DateTime(2026, 3, 1, 8, 0, 0) };
            m.clsPatBasicInfo.strName = "张三";
            m.clsPatBasicInfo.strSex = "男";
            using (ISession s = Db.Open())
            {
                ExamMasterRules rules = Rules(new ExamMasterRules(new ExamMasterDAO(s)), new ExamMasterValidate());
                // The insert of the IHD object returns 1 for the single row it writes.
                Assert.Equal(1, rules.InsertPatExamMaster(m));
                // The second insert uses the mapped entity overload with only an exam number and
                // status N. E2 is the exam GetExamResultStatusList later reports as Nonperform.
                Assert.Equal(1, rules.InsertPatExamMaster(new ModelMapping.ExamMaster { ExamNo = "E2", ResultStatus = "N" }));
                IHDPatExamMaster back = null;
                // GetPatExamMaster returns 1 and fills back with E1.
                Assert.Equal(1, rules.GetPatExamMaster("E1", ref back));
                // chSexCode is '1' although only the sex name was set on m, so the code is looked
                // up from SEX_DICT.
                Assert.Equal(new object[] { "P1", 2, 'I', 1, 'A', IHDEnumResultStatus.Nonperform, "CT", 80.5, "张三", '1' },
                    new object[] { back.strPatientID, back.nVisitID, back.chLocalIDClass, (int)back.ePriorityIndicator, (char)back.eExamMode, back.eResultStatus,
                        back.strExamClass, back.dCosts, back.clsPatBasicInfo.strName, back.clsPatBasicInfo.chSexCode });
            }
            // The updates run in a second session, with a new rules object built over it.
            using (ISession s = Db.Open())
            {
                ExamMasterRules rules = Rules(new ExamMasterRules(new ExamMasterDAO(s)), new ExamMasterValidate());
                // m is changed in place. In the final Scalar, COSTS appears as empty text, and
                // Oracle concatenation turns only a null into empty text, so the zero cost is
                // stored as a null column.
                m.strExamClass = "MR";
                m.dCosts = 0;
                Assert.Equal(1, rules.UpdatePatExamMaster(m));
                // The notice and schedule time passed here reappear in the final Scalar check.
                Assert.Equal(1, rules.UpdatePatExamMaster("E1", "空腹", "C", "2026-03-02 10:00:00"));
                // Status is set to Nonperform here. The final check finds C, which comes from the
                // last argument of the next call.
                Assert.Equal(1, rules.UpdateExamOrderStatusByExamNo("E1", IHDEnumResultStatus.Nonperform));
                // The reporter and report time given here appear in the final check next to status
                // C.
                Assert.Equal(1, rules.UpdateExamMasterByExamNo("E1", "李四", "2026-03-03 11:00:00", "C"));
                // An existing exam gets a study UID and the call returns 1. E9 has no row, so 0
                // rows change. The final check expects STUDY_UID 1.
                Assert.Equal(1, rules.UpdateStudyUIDByExamNo("E1"));
                Assert.Equal(0, rules.UpdateStudyUIDByExamNo("E9"));
                IHDExamResultStatusInfoList lst = new IHDExamResultStatusInfoList();
                // Three numbers are asked for, but E3 has no row, so two entries come back.
                Assert.Equal(2, rules.GetExamResultStatusList(new IHDExamNoList { "E1", "E2", "E3" }, ref lst));
                // Status C reads as OrderStatus_Execute_Canceled2 and N as Nonperform. The strings
                // are sorted because the list order is not relied on.
                Assert.Equal(new[] { "E1 OrderStatus_Execute_Canceled2", "E2 Nonperform" }, lst.Select(x => x.strExamNo + " " + x.eResultStatus).OrderBy(x => x));
                // An empty number list is refused with CIHDDBException rather than answered with
                // 0.
                Assert.Throws<CIHDDBException>(() => rules.GetExamResultStatusList(new IHDExamNoList(), ref lst));
            }
            // One pipe-joined row of E1 covers every column the updates touched, in the order
            // class, cost, notice, schedule, status, reporter, report time, study UID.
            Assert.Equal("MR||空腹|2026-03-02 10:00:00|C|李四|2026-03-03 11:00:00|1", Scalar("select EXAM_CLASS||'|'||COSTS||'|'||NOTICE||'|'||"
                + "to_char(SCHEDULED_DATE_TIME, 'yyyy-mm-dd hh24:mi:ss')||'|'||RESULT_STATUS||'|'||REPORTER||'|'||"
                + "to_char(REPORT_DATE_TIME, 'yyyy-mm-dd hh24:mi:ss')||'|'||STUDY_UID from EXAM_MASTER where EXAM_NO = 'E1'"));
        }

        /// <summary>
        /// Checks that GetEcgExamData hands out only an exam still in its inserted state.
        /// </summary>
        [Fact]
        public void EcgExamDataRules_inserts_updates_and_hands_out_a_pending_exam()
        {
            Db.Exec("delete from ECG_EXAM_DATA");
            using (ISession s = Db.Open())
            {
                EcgExamDataRules rules = Rules(new EcgExamDataRules(new EcgExamDataDAO(s)), new EcgExamDataValidate());
                // The inserts return nothing that is checked, and both rows start in the inserted
                // state.
                rules.InsertEcgExamData("E1");
                rules.InsertEcgExamData("E2");
                // E1 moves to state 1 and one row changes. E9 has no row, so the next call changes
                // none.
                Assert.Equal(1, rules.UpdateEcgExamData("E1", 1));
                Assert.Equal(0, rules.UpdateEcgExamData("E9", 1));
                string strExamNo = null;
                // E2 is the only exam left as inserted, so it is the one handed out and the call
                // returns 1.
                Assert.Equal(1, rules.GetEcgExamData(ref strExamNo));
                Assert.Equal("E2", strExamNo);
                // Once E2 moves to state 2, no row is left to hand out. The call returns 0 and
                // sets the ref to null.
                rules.UpdateEcgExamData("E2", 2);
                Assert.Equal(0, rules.GetEcgExamData(ref strExamNo));
                Assert.Null(strExamNo);
            }
            // Both rows still exist after the state changes, so handing out an exam does not
            // delete it.
            Assert.Equal(2L, Convert.ToInt64(Scalar("select count(*) from ECG_EXAM_DATA")));
        }

        /// <summary>
        /// Stores media paths per exam and lists those of one exam.
        /// </summary>
        [Fact]
        public void EcgPathDataRules_stores_and_lists_the_paths_of_an_exam()
        {
            Db.Exec("delete from ECG_PATH_DATA");
            using (ISession s = Db.Open())
            {
                EcgPathDataRules rules = Rules(new EcgPathDataRules(new EcgPathDataDAO(s)), new EcgPathDataValidate());
                // InsertEcgPathInfo returns 1 for the single path row it stores.
                Assert.Equal(1, rules.InsertEcgPathInfo("E1", "PDF", "/ecg/E1.pdf"));
                rules.InsertEcgPathInfo("E1", "XML", "/ecg/E1.xml");
                rules.InsertEcgPathInfo("E2", "PDF", "/ecg/E2.pdf");
                IHDExamEcgPathList lst = new IHDExamEcgPathList();
                // Only E1's two paths are listed, and E2's is left out.
                Assert.Equal(2, rules.GetEcgPathData("E1", ref lst));
                // The strings are sorted before comparing because the list order is not relied on.
                Assert.Equal(new[] { "E1 PDF /ecg/E1.pdf", "E1 XML /ecg/E1.xml" },
                    lst.Select(x => x.strExamNo + " " + x.strMedia + " " + x.strPath).OrderBy(x => x));
            }
        }

        /// <summary>
        /// Reads the apply assist row that matches both class and subclass.
        /// </summary>
        [Fact]
        public void GetExamApplyAssist_reads_the_assist_of_a_class_and_subclass()
        {
            Db.Exec("delete from EXAM_APPLY_ASSIST",
                "insert into EXAM_APPLY_ASSIST values (1, 'CT', '胸部', '空腹', '血常规')",
                "insert into EXAM_APPLY_ASSIST values (2, 'MR', '头颅', '去除金属物品', null)");
            using (ISession s = Db.Open())
            {
                ExamApplyAssistRules rules = Rules(new ExamApplyAssistRules(new ExamApplyAssistDAO(s)), new ExamApplyAssistValidate());
                IHDExamApplyAssist a = null;
                // Both class and subclass must match. The null lab test of the MR row is not
                // reached here.
                Assert.Equal(1, rules.GetExamApplyAssist(new IHDExamApplyAssistQry { strExamClass = "CT", strExamSubClass = "胸部" }, ref a));
                Assert.Equal(new object[] { 1L, "CT", "胸部", "空腹", "血常规" },
                    new object[] { a.lSerialNo, a.strExamClass, a.strExamSubClass, a.strExamRemind, a.strRelevantLabTest });
                // CT with the subclass seeded only for MR matches no row and returns 0, without
                // throwing.
                Assert.Equal(0, rules.GetExamApplyAssist(new IHDExamApplyAssistQry { strExamClass = "CT", strExamSubClass = "头颅" }, ref a));
            }
        }

        /// <summary>
        /// Inserts two appointments, reads, updates and deletes one, and lists them by doctor and
        /// by status.
        /// </summary>
        [Fact]
        public void ExamAppointsRules_stores_finds_updates_and_deletes_appointments()
        {
            Db.Exec("delete from EXAM_APPOINTS");
            // m is reused for both appointments. Between the two inserts, only the exam number and
            // scheduled date change.
            IHDPatExamMaster m = new IHDPatExamMaster { strExamNo = "E1", strPatientID = "P1", nVisitID = 1, strExamClass = "CT",
                strReqPhysician = "王医生", ePatientSource = (IHDEnumPatientSource)'O', dtReqDateTime = new DateTime(2026, 3, 1, 8, 0, 0),
                dtScheduledDate = new DateTime(2026, 3, 2, 9, 0, 0), dCosts = 100 };
            m.clsPatBasicInfo.strName = "张三";
            m.clsPatBasicInfo.strPhoneNumberHome = "010-1234";
            using (ISession s = Db.Open())
            {
                ExamAppointsRules rules = Rules(new ExamAppointsRules(new ExamAppointsDAO(s)), new ExamAppointsValidate());
                Assert.Equal(1, rules.InsertPatExamAppoints(m));
                m.strExamNo = "E2";
                // E2 is stored with no scheduled date.
                m.dtScheduledDate = null;
                rules.InsertPatExamAppoints(m);
                // ExistExamAppoint returns 1 for a stored exam and 0 for an unknown one.
                Assert.Equal(1, rules.ExistExamAppoint("E1"));
                Assert.Equal(0, rules.ExistExamAppoint("E9"));
                IHDPatExamOrder o = new IHDPatExamOrder();
                // The order is filled from the E1 appointment into the object passed by ref.
                Assert.Equal(1, rules.GetAppointInfoByExamNo("E1", ref o));
                // Name and home phone come from clsPatBasicInfo, the source from the cast to 'O',
                // and the cost as the double 100.0.
                Assert.Equal(new object[] { "张三", "010-1234", 'O', 100.0, new DateTime(2026, 3, 2, 9, 0, 0) },
                    new object[] { o.strName, o.strPhoneNumber, (char)o.ePatientSource, o.dCosts, o.dtScheduledDate });
                // E1 gets status 3, which the message search in the next session reports.
                Assert.Equal(1, rules.UpdateExamAppointsStatus("E1", "3"));
            }
            // A new session and rules object read back what the first session wrote.
            using (ISession s = Db.Open())
            {
                ExamAppointsRules rules = Rules(new ExamAppointsRules(new ExamAppointsDAO(s)), new ExamAppointsValidate());
                IHDMessageInfoList msgs = null;
                // The search filters on a date range, requesting physician and patient source, and
                // only E1 comes back.
                Assert.Equal(1, rules.SearchDoctorMessageInfoList(new IHDMessageQry { dtStartDate = new DateTime(2026, 3, 1),
                    dtEndDate = new DateTime(2026, 3, 2), strstrDoctorName = "王医生", strPatientSource = "O" }, ref msgs));
                // The message for E1 carries status 3 from the earlier update.
                Assert.Equal(new object[] { "E1", "P1", "张三", "3" },
                    new object[] { msgs[0].strExamNo, msgs[0].strPatientId, msgs[0].strPatientName, msgs[0].strStatus });
                IHDExamResultStatusInfoList st = new IHDExamResultStatusInfoList();
                // E3 has no appointment, so two of the three numbers give an entry.
                Assert.Equal(2, rules.GetExamAppointStatusList(new IHDExamNoList { "E1", "E2", "E3" }, ref st));
                // After E1 is deleted, E2 is the only row, so the Scalar below reads a single
                // value.
                Assert.Equal(1, rules.DeletePatExamAppoint("E1"));
            }
            Assert.Equal("E2", Scalar("select EXAM_NO from EXAM_APPOINTS"));
        }

        /// <summary>
        /// Stores bill items and reads one back by its three key columns.
        /// </summary>
        [Fact]
        public void InsertExamBillItems_stores_a_charge_of_an_exam_item()
        {
            Db.Exec("delete from EXAM_BILL_ITEMS");
            using (ISession s = Db.Open())
            {
                ExamBillItemsRules rules = Rules(new ExamBillItemsRules(new ExamBillItemsDAO(s)), new ExamBillItemsValidate());
                // A full charge row with patient, class, name, amount, cost, charge and bill time.
                Assert.Equal(1, rules.InsertExamBillItems(new IHDExamBillItems { strExamNo = "E1", nExamItemNo = 1, nChargeItemNo = 2,
                    strPatientID = "P1", chItemClass = 'D', strItemName = "CT检查费", dAmount = 1, dCosts = 200, dCharges = 180,
                    dtBillDateTime = new DateTime(2026, 3, 1, 8, 0, 0) }));
                // Only keys and class are set here, and the insert still returns 1. The check
                // below selects charge 2, so this row does not affect it.
                Assert.Equal(1, rules.InsertExamBillItems(new IHDExamBillItems { strExamNo = "E1", nExamItemNo = 1, nChargeItemNo = 3, chItemClass = 'D' }));
            }
            // Amount, cost and charge come back with two decimals in the text, and the bill time
            // is compared to the day.
            Assert.Equal("P1|D|CT检查费|1.00|200.00|180.00|2026-03-01", Scalar("select PATIENT_ID||'|'||ITEM_CLASS||'|'||ITEM_NAME||'|'||AMOUNT||'|'||COSTS||'|'||"
                + "CHARGES||'|'||to_char(BILLING_DATE_TIME, 'yyyy-mm-dd') from EXAM_BILL_ITEMS where EXAM_NO = 'E1' and EXAM_ITEM_NO = 1 and CHARGE_ITEM_NO = 2"));
        }

        /// <summary>
        /// Inserts items for two exams and lists those of one.
        /// </summary>
        [Fact]
        public void ExamItemsRules_stores_and_lists_the_items_of_an_exam()
        {
            Db.Exec("delete from EXAM_ITEMS");
            using (ISession s = Db.Open())
            {
                ExamItemsRules rules = Rules(new ExamItemsRules(new ExamItemsDAO(s)), new ExamItemsValidate());
                // A full item whose fields are checked after the list call.
                Assert.Equal(1, rules.InsertPatExamItem(new IHDPatExamItem { strExamNo = "E1", nExamItemNo = 1, strExamItem = "胸部CT",
                    strExamItemCode = "C01", dCosts = 120.5, strExamSubClass = "胸部" }));
                rules.InsertPatExamItem(new IHDPatExamItem { strExamNo = "E1", nExamItemNo = 2, strExamItem = "腹部CT" });
                rules.InsertPatExamItem(new IHDPatExamItem { strExamNo = "E2", nExamItemNo = 1, strExamItem = "头颅MR" });
                IHDPatExamItemList lst = null;
                // E1 has two items, and the E2 item is left out.
                Assert.Equal(2, rules.GetPatExamItems("E1", ref lst));
                // The items are sorted by item number because the list order is not asserted.
                IHDPatExamItem i = lst.OrderBy(x => x.nExamItemNo).First();
                Assert.Equal(new object[] { "E1", 1, "胸部CT", "C01", 120.5, "胸部" },
                    new object[] { i.strExamNo, i.nExamItemNo, i.strExamItem, i.strExamItemCode, i.dCosts, i.strExamSubClass });
            }
        }

        /// <summary>
        /// Draws serial numbers, inserts data through both overloads and deletes by exam and local
        /// ID.
        /// </summary>
        [Fact]
        public void ExamMasterItemDataRules_numbers_stores_and_deletes_the_data_of_an_exam()
        {
            Db.Exec("delete from EXAM_MASTER_ITEM_DATA");
            using (ISession s = Db.Open())
            {
                Info.ExamMasterItemDataRules rules = Rules(new Info.ExamMasterItemDataRules(new ExamMasterItemDataDAO(s)), new Info.ExamMasterItemDataValidate());
                long l1 = 0, l2 = 0;
                // Each call draws one number, and the second is exactly one more than the first.
                Assert.Equal(1, rules.FetchNewExamItemDataSerialNo(ref l1));
                rules.FetchNewExamItemDataSerialNo(ref l2);
                Assert.Equal(l1 + 1, l2);
                Assert.Equal(1, rules.InsertExamMasterItemData(new IHDExamMasterItemData { lSerialNo = l1, strExamNo = "E1", strPatientLocalID = "L1",
                    strFirstMediaType = "JPG", strFirstPath = "/a/1.jpg", strDataType = "0" }));
                // The mapped entity overload stores local ID L2 under the second number.
                Assert.Equal(1, rules.InsertExamMasterItemData(new ModelMapping.ExamMasterItemData { SerialNo = l2, ExamNo = "E1", PatientLocalId = "L2", DataType = "1" }));
                // An item that sets only exam number and data type is refused with
                // CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.InsertExamMasterItemData(new IHDExamMasterItemData { strExamNo = "E1", strDataType = "0" }));
                // The delete matches exam and local ID together, so only the L2 row goes and 1 is
                // returned.
                Assert.Equal(1, rules.DeleteExamMasterItemData(new IHDExamMasterItemDataQry { strExamNo = "E1", strPatientLocalID = "L2" }));
            }
            // One row remains, so the Scalar can read it without a filter.
            Assert.Equal("L1|JPG|/a/1.jpg|0", Scalar("select PATIENT_LOCAL_ID||'|'||FIRST_MEDIA||'|'||FIRST_PATH||'|'||DATA_TYPE from EXAM_MASTER_ITEM_DATA"));
        }

        /// <summary>
        /// Inserts master items through several overloads, then updates, renumbers and deletes
        /// them.
        /// </summary>
        [Fact]
        public void ExamMasterItemsRules_stores_updates_and_deletes_the_items_of_an_exam()
        {
            Db.Exec("delete from EXAM_MASTER_ITEMS");
            IHDExamMasterItems item = new IHDExamMasterItems { lSerialNo = 1, strExamNo = "E1", strExamItem = "胸部CT", strItemID = "I1",
                strPatientLocalID = "L1", eResultStatus = IHDEnumResultStatus.Nonperform, dCosts = 120 };
            using (ISession s = Db.Open())
            {
                // The Info rules class is paired with the View validator.
                Info.ExamMasterItemsRules rules = Rules(new Info.ExamMasterItemsRules(new Info.ExamMasterItemsDAO(s)), new View.ExamMasterItemsValidate());
                // Serial 1 is the row the later updates and the final check follow.
                rules.InsertPatExamMasterItems(item);
                // InsertExamMasterItems stores a mapped entity that has no ReportNo.
                rules.InsertExamMasterItems(new ModelMapping.ExamMasterItems { SerialNo = 2, ExamNo = "E1", ItemId = "I2" });
                // InsertPatExamMasterItems refuses the same kind of entity without ReportNo, and
                // the next call, which sets ReportNo 5, is stored.
                Assert.Throws<CIHDDBException>(() => rules.InsertPatExamMasterItems(new ModelMapping.ExamMasterItems { SerialNo = 3, ExamNo = "E2" }));
                rules.InsertPatExamMasterItems(new ModelMapping.ExamMasterItems { SerialNo = 3, ExamNo = "E2", ReportNo = 5 });
                // The IHD overload stores a row with only serial and exam number without throwing.
                rules.InsertPatExamMasterItems(new IHDExamMasterItems { lSerialNo = 4, strExamNo = "E3" });
            }
            // The updates run in a second session.
            using (ISession s = Db.Open())
            {
                Info.ExamMasterItemsRules rules = Rules(new Info.ExamMasterItemsRules(new Info.ExamMasterItemsDAO(s)), new View.ExamMasterItemsValidate());
                // The reporter and status C on serial 1 reach the table through
                // UpdatePatExamMasterItems, as the final check shows.
                item.strReporter = "李四";
                item.eResultStatus = IHDEnumResultStatus.OrderStatus_Execute_Canceled2;
                rules.UpdatePatExamMasterItems(item);
                // Report number 9 is set on every E1 row, and serials 1 and 2 make the count of 2.
                Assert.Equal(2, rules.UpdateExamMasterItems("E1", 9));
                // Exam E1 with item I2 matches serial 2 only, leaving serial 1 as the sole E1 row.
                Assert.Equal(1, rules.DeletePatExamMasterItems(new IHDExamMasterItemQry { strExamNo = "E1", strItemID = "I2" }));
            }
            // The remaining E1 row shows reporter, status C, report number 9 and cost 120.00.
            Assert.Equal("1|胸部CT|李四|C|9|120.00", Scalar("select SERIAL_NO||'|'||EXAM_ITEM||'|'||REPORTER||'|'||RESULT_STATUS||'|'||REPORT_NO||'|'||COSTS "
                + "from EXAM_MASTER_ITEMS where EXAM_NO = 'E1'"));
            // E2 keeps report number 5 because the renumbering touched E1 only. Convert.ToDecimal
            // makes the numeric result comparable.
            Assert.Equal(5m, Convert.ToDecimal(Scalar("select REPORT_NO from EXAM_MASTER_ITEMS where EXAM_NO = 'E2'")));
        }

        /// <summary>
        /// Checks that merge inserts a new key and replaces an existing one, then lists and deletes
        /// one template's items.
        /// </summary>
        [Fact]
        public void ExamTemplateItemsRules_stores_merges_lists_and_deletes_template_items()
        {
            Db.Exec("delete from EXAM_TEMPLATE_ITEMS");
            using (ISession s = Db.Open())
            {
                ExamTemplateItemsRules rules = Rules(new ExamTemplateItemsRules(new ExamTemplateItemsDAO(s)), new ExamTemplateItemsValidate());
                // Template 7 starts with item 2 and template 8 with item 1.
                rules.InsertExamTemplateItem(new IHDExamTemplateItem { lExamTemplateID = 7, nExamItemNo = 2, strExamItemCode = "C02", strExamItemName = "腹部CT", strExamSubclassName = "腹部" });
                rules.InsertExamTemplateItem(new IHDExamTemplateItem { lExamTemplateID = 8, nExamItemNo = 1, strExamItemCode = "M01", strExamItemName = "头颅MR", strExamSubclassName = "头颅" });
                // A merge on the new key (7, 1) adds a row.
                rules.MergeExamTemplateItem(new IHDExamTemplateItem { lExamTemplateID = 7, nExamItemNo = 1, strExamItemCode = "C01", strExamItemName = "胸部CT", strExamSubclassName = "胸部" });
                // A merge on the existing key (7, 2) replaces its code, name and subclass.
                rules.MergeExamTemplateItem(new IHDExamTemplateItem { lExamTemplateID = 7, nExamItemNo = 2, strExamItemCode = "C03", strExamItemName = "全腹CT", strExamSubclassName = "腹部" });
                IHDExamTemplateItemList lst = null;
                // Template 7 now has two items. The sequence is compared as returned, in item
                // number order.
                Assert.Equal(2, rules.GetExamTemplateItemList(7, ref lst));
                Assert.Equal(new[] { "7 1 C01 胸部CT 胸部", "7 2 C03 全腹CT 腹部" },
                    lst.Select(x => x.lExamTemplateID + " " + x.nExamItemNo + " " + x.strExamItemCode + " " + x.strExamItemName + " " + x.strExamSubclassName));
                // Deleting template 7 removes both its rows and returns 2, and template 8 is left.
                Assert.Equal(2, rules.DeleteExamTemplateItem(7));
            }
            Assert.Equal("头颅MR", Scalar("select EXAM_ITEM_NAME from EXAM_TEMPLATE_ITEMS"));
        }

        /// <summary>
        /// Lists the templates of one department, with the department name looked up.
        /// </summary>
        [Fact]
        public void GetExamTemplateList_reads_the_templates_of_a_department()
        {
            // A shared column list, with each insert appending its own values.
            string insert = "insert into EXAM_TEMPLATE_MASTER (EXAM_TEMPLATE_ID, EXAM_TEMPLATE_NAME, EXAM_CLASS_NAME, CREATE_DEPT, CREATE_DOCTOR, "
                + "CREATE_DATE, RELEVANT_LAB_TAST, URGENCY, PERFROM_DEPT_CODE, PERFROM_DEPT_NAME) values ";
            // Templates 2 and 1 belong to department 0101 and template 3 to 0102, and both
            // departments have a name.
            Db.Exec("delete from EXAM_TEMPLATE_MASTER", "delete from DEPT_DICT",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('0101', '内科')", "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('0102', '外科')",
                insert + "(2, '胸部检查', 'CT', '0101', '王医生', '2026-01-05 00:00:00', '血常规', 1, '0301', '放射科')",
                insert + "(1, '头颅检查', 'MR', '0101', '王医生', null, null, null, null, null)",
                insert + "(3, '腹部检查', 'CT', '0102', '赵医生', null, null, null, null, null)");
            using (ISession s = Db.Open())
            {
                IHDExamTemplateListRules rules = Rules(new IHDExamTemplateListRules(new IHDExamTemplateListDAO(s)), new IHDExamTemplateListValidate());
                IHDExamTemplateList lst = null;
                // Only the two 0101 templates come back.
                Assert.Equal(2, rules.GetExamTemplateList("0101", ref lst));
                // lst[0] is template 1 although template 2 was inserted first, so the list comes
                // back in ID order. Index 1 holds the fully filled row.
                IHDExamTemplate t = lst[1];
                // strDeptName is looked up in DEPT_DICT from CREATE_DEPT. The template ID and
                // urgency read as longs, and the create time as a DateTime.
                Assert.Equal(new object[] { 1L, 2L, "胸部检查", "CT", "内科", "王医生", new DateTime(2026, 1, 5), "血常规", 1L, "0301", "放射科" },
                    new object[] { lst[0].lExamTemplateID, t.lExamTemplateID, t.strExamTemplateName, t.strExamClassName, t.strDeptName, t.strCreateDoctor,
                        t.dtCreateDate, t.strRelavantLabTest, t.lUrgency, t.strPerformDeptCode, t.strPerformDeptName });
            }
        }

        /// <summary>
        /// Calls the DAO directly, handing it raw SQL and HQL strings.
        /// </summary>
        [Fact]
        public void ExamTemplateMasterDAO_numbers_stores_finds_updates_and_deletes_a_template()
        {
            // Items for template 5 are seeded before its master row exists.
            Db.Exec("delete from EXAM_TEMPLATE_MASTER", "delete from EXAM_TEMPLATE_ITEMS",
                "insert into EXAM_TEMPLATE_ITEMS values (5, 1, 'C01', '胸部CT', '胸部')");
            // An HQL count over the mapped class, shared by both existence checks.
            string exists = "select count(*) from ExamTemplateMaster a where a.CreateDept = '0101'";
            using (ISession s = Db.Open())
            {
                ExamTemplateMasterDAO dao = new ExamTemplateMasterDAO(s);
                long id = 0;
                // The master table is empty, so max is null, nvl turns it into 4, and adding 1
                // gives 5.
                Assert.Equal(1, dao.FetchNewExamTemplateID("select nvl(max(EXAM_TEMPLATE_ID), 4) + 1 from EXAM_TEMPLATE_MASTER", ref id));
                Assert.Equal(5L, id);
                dao.Save(new ModelMapping.ExamTemplateMaster { ExamTemplateId = id, ExamTemplateName = "胸部检查", CreateDept = "0101" });
                bool bExist = false;
                // The call returns 1 and sets bExist to true when the count is above zero.
                Assert.Equal(1, dao.ExistsExamTemplate(exists, ref bExist));
                Assert.True(bExist);
                // UpdateHQL returns the number of rows changed.
                Assert.Equal(1, dao.UpdateHQL("update ExamTemplateMaster a set a.CreateDoctor = '王医生' where a.ExamTemplateId = 5"));
                // Update writes the given entity. The Scalar below sees the new name with the
                // doctor, which is passed again here.
                dao.Update(new ModelMapping.ExamTemplateMaster { ExamTemplateId = 5, ExamTemplateName = "胸部增强", CreateDept = "0101", CreateDoctor = "王医生" });
                // Load runs HQL and returns the entity, which is kept for the delete below.
                ModelMapping.ExamTemplateMaster t = dao.Load("from ExamTemplateMaster a where a.ExamTemplateId = 5");
                Assert.Equal("胸部增强|王医生", Scalar("select EXAM_TEMPLATE_NAME||'|'||CREATE_DOCTOR from EXAM_TEMPLATE_MASTER"));
                IHDExamTemplateItemList items = new IHDExamTemplateItemList();
                // The item seeded before the master is found by template ID.
                Assert.Equal(1, dao.GetExamTemplateItemList("from ExamTemplateItems a where a.Id.ExamTemplateId = 5", ref items));
                Assert.Equal("C01 胸部CT", items[0].strExamItemCode + " " + items[0].strExamItemName);
                dao.Delete(t);
                // After Delete, the count is zero: the call returns 0 and sets bExist to false.
                Assert.Equal(0, dao.ExistsExamTemplate(exists, ref bExist));
                Assert.False(bExist);
                // Load returns null when no row matches.
                Assert.Null(dao.Load("from ExamTemplateMaster a where a.ExamTemplateId = 5"));
            }
        }

        /// <summary>
        /// Lists one exam's charges with raw SQL and sums costs per item code with HQL.
        /// </summary>
        [Fact]
        public void IHDExamBillItemsListDAO_lists_the_charges_and_sums_the_costs_of_an_item()
        {
            // A shared column list for the three charges.
            string insert = "insert into EXAM_BILL_ITEMS (EXAM_NO, EXAM_ITEM_NO, CHARGE_ITEM_NO, ITEM_CLASS, ITEM_NAME, ITEM_CODE, ITEM_SPEC, AMOUNT, UNITS, COSTS) values ";
            // C01 appears under E1 and E2 at 200 each, and C02 only under E1.
            Db.Exec("delete from EXAM_BILL_ITEMS",
                insert + "('E1', 1, 1, 'D', 'CT检查费', 'C01', '64排', 1, '次', 200)",
                insert + "('E1', 1, 2, 'I', '造影剂', 'C02', '100ml', 2, '瓶', 50)",
                insert + "('E2', 1, 1, 'D', 'CT检查费', 'C01', '64排', 1, '次', 200)");
            using (ISession s = Db.Open())
            {
                IHDExamBillItemsListDAO dao = new IHDExamBillItemsListDAO(s);
                IHDExamBillItemsList lst = new IHDExamBillItemsList();
                // The select is ordered by charge number, so lst[1] is charge 2, whose columns map
                // onto the fields checked next.
                Assert.Equal(2, dao.SearchPatExamBillItemsByItemCode("select CHARGE_ITEM_NO, ITEM_CLASS, AMOUNT, ITEM_NAME, ITEM_SPEC, UNITS, COSTS, ITEM_CODE "
                    + "from EXAM_BILL_ITEMS where EXAM_NO = 'E1' order by CHARGE_ITEM_NO", ref lst));
                IHDExamBillItems b = lst[1];
                Assert.Equal(new object[] { 2, 'I', 2.0, "造影剂", "100ml", "瓶", 50.0, "C02" },
                    new object[] { b.nChargeItemNo, b.chItemClass, b.dAmount, b.strItemName, b.strItemSpec, b.strUnits, b.dCosts, b.strItemCode });
                double? dCosts = null;
                // The sum spans both exams, 200 + 200 = 400, and the call returns 1.
                Assert.Equal(1, dao.GetExamBillItemsCostsByItemCode("select sum(a.Costs) from ExamBillItems a where a.ItemCode = 'C01'", ref dCosts));
                Assert.Equal(400.0, dCosts);
                // No row has C09, so the sum is null. The call returns 0 and leaves dCosts at its
                // earlier 400.
                Assert.Equal(0, dao.GetExamBillItemsCostsByItemCode("select sum(a.Costs) from ExamBillItems a where a.ItemCode = 'C09'", ref dCosts));
                Assert.Equal(400.0, dCosts);
            }
        }

        /// <summary>
        /// Checks the paging SQL, the count and status queries, and how the Row selects fold into
        /// appointments.
        /// </summary>
        [Fact]
        public void IHDPatExamAppointListDAO_pages_counts_and_groups_the_appointments()
        {
            string insert = "insert into EXAM_APPOINTS (EXAM_NO, PATIENT_ID, NAME, EXAM_CLASS, PATIENT_SOURCE, STATUS) values ";
            Db.Exec("delete from EXAM_APPOINTS", "delete from SYSTEM_POLICY", "insert into SYSTEM_POLICY values (8, '500')",
                insert + "('E1', 'P1', '张三', 'CT', 'I', '1')", insert + "('E2', 'P2', '李四', 'MR', 'I', '3')");
            using (ISession s = Db.Open())
            {
                IHDPatExamAppointListDAO dao = new IHDPatExamAppointListDAO(s);
                // BED_NO, INP_NO, DEPT_NAME and BED_LABEL are written as constants in the select.
                string sql = "select EXAM_NO, REQ_DEPT, EXAM_CLASS, EXAM_SUB_CLASS, REQ_DATE_TIME, SCHEDULED_DATE, NOTICE, PATIENT_ID, 0 BED_NO, "
                    + "DATE_OF_BIRTH, null INP_NO, NAME, SEX, null DEPT_NAME, null BED_LABEL from EXAM_APPOINTS order by EXAM_NO";
                int nPageCount = 0;
                // With these arguments, OpenSQL only wraps the query under a ROWNUM cap equal to
                // the seeded 500.
                Assert.Equal("SELECT * FROM (" + sql + ") WHERE ROWNUM<=500", dao.OpenSQL(1, 10, 2, ref nPageCount, sql));
                IHDPatExamAppointList lst = new IHDPatExamAppointList();
                // With these arguments, the generated SQL yields just E2, and nPageCount is set to
                // 2 for the two rows.
                Assert.Equal(1, dao.SearchAppointsByPage(dao.OpenSQL(2, 1, 2, ref nPageCount, sql), ref lst));
                Assert.Equal(new object[] { 2, "E2", "李四", "MR", "P2" }, new object[] { nPageCount, lst[0].strExamNo, lst[0].strName, lst[0].strExamClass, lst[0].strPatientID });
                Assert.Equal(2, dao.SearchAppointsCount("select count(*) from EXAM_APPOINTS"));
                Assert.Equal(1, dao.SearchPatExamAppointCount("select count(*) from EXAM_APPOINTS where STATUS = '3'"));
                // The HQL count comes back as a long, 1L.
                Assert.Equal(1L, dao.GetExamAppointsCount("select count(*) from ExamAppoints a where a.Status = '1'"));
                // The HQL status query returns E2's status as a string.
                Assert.Equal("3", dao.GetExamOrderStatus("select a.Status from ExamAppoints a where a.ExamNo = 'E2'"));
                IHDMessageInfoList msgs = new IHDMessageInfoList();
                Assert.Equal(2, dao.SearchNurseMessageInfoList("from ExamAppoints a where a.PatientSource = 'I' order by a.ExamNo", ref msgs));
                Assert.Equal("E2 P2 李四 MR 3", msgs[1].strExamNo + " " + msgs[1].strPatientId + " " + msgs[1].strPatientName + " " + msgs[1].strExamClass + " " + msgs[1].strStatus);

                // Rows of one exam fold into one appointment with its items.
                Assert.Equal(2, dao.SearchAppoints(Row(21, 0, "'E1'", 11, "'张三'", 15, "'C01'", 16, "1", 20, "'平扫'")
                    + " union all " + Row(21, 0, "'E1'", 15, "'C02'", 16, "2", 20, "'增强'") + " union all " + Row(21, 0, "'E2'", 15, "'M01'"), ref lst));
                // The Row indexes above are 0 exam, 11 name, 15 item code, 16 item number and 20
                // subclass. E1's name comes from the first row and its items keep row order.
                Assert.Equal("张三 C01/1/平扫 C02/2/增强", lst[0].strName + string.Concat(lst[0].clsListExamItem.Select(i => " " + i.strExamItemCode + "/" + i.nExamItemNo + "/" + i.strExamSubClass)));
                // 22 columns: 0 exam, 7 status, 16 item code, 21 subclass. Both rows are E1, so
                // one appointment comes back.
                Assert.Equal(1, dao.SearchPatExamAppoint(Row(22, 0, "'E1'", 7, "'N'", 16, "'C01'", 21, "'平扫'") + " union all " + Row(22, 0, "'E1'", 16, "'C02'", 21, "'增强'"), ref lst));
                // Status N reads as Nonperform, and both item rows are attached in order.
                Assert.Equal("Nonperform C01/平扫 C02/增强", lst[0].eReultStatus + string.Concat(lst[0].clsListExamItem.Select(i => " " + i.strExamItemCode + "/" + i.strExamSubClass)));
                // 16 columns: 0 exam, 7 status, 9 bed number, 15 bed label. One row is given, yet
                // the count is 2 with E3 at index 1, so lst already held an entry when this call
                // was made.
                Assert.Equal(2, dao.SearchPatExamAppointByPage(Row(16, 0, "'E3'", 7, "'C'", 9, "12", 15, "'12床'"), ref lst));
                // Status C reads as OrderStatus_Execute_Canceled2, and the bed number text 12
                // reads as the number 12.
                Assert.Equal("E3 OrderStatus_Execute_Canceled2 12 12床", lst[1].strExamNo + " " + lst[1].eReultStatus + " " + lst[1].nBedNo + " " + lst[1].strBedLabel);
                IHDPatExamList exams = new IHDPatExamList();
                // 30 columns: 3 exam, 4 exam subclass, 7 item code, 18 priority, 19 item subclass,
                // 25 requesting department name. Both rows are E1 and fold into one exam.
                Assert.Equal(1, dao.GetPatExamAppointsList(Row(30, 3, "'E1'", 4, "'胸部'", 7, "'C01'", 18, "1", 19, "'平扫'", 25, "'内科'")
                    + " union all " + Row(30, 3, "'E1'", 7, "'C02'", 19, "'增强'"), ref exams));
                // Subclass, priority and department come from the first row. The second row, null
                // in those columns, adds only its item.
                Assert.Equal("胸部 1 内科 C01/平扫 C02/增强", exams[0].strExamSubClass + " " + (int)exams[0].ePriorityIndicator + " " + exams[0].strReqDeptName
                    + string.Concat(exams[0].clsListPatExamItem.Select(i => " " + i.strExamItemCode + "/" + i.strExamSubClass)));
            }
        }

        /// <summary>
        /// Seeds nothing, so it checks only that a draw is positive and that the next one follows
        /// it.
        /// </summary>
        [Fact]
        public void FetchNewMediaArchiveNo_draws_the_next_number()
        {
            using (ISession s = Db.Open())
            {
                MediaArchiveRules rules = Rules(new MediaArchiveRules(new MediaArchiveDAO(s)), new MediaArchiveValidate());
                long l1 = 0, l2 = 0;
                // The draw returns 1 and fills l1 through the ref parameter.
                Assert.Equal(1, rules.FetchNewMediaArchiveNo(ref l1));
                rules.FetchNewMediaArchiveNo(ref l2);
                Assert.True(l1 > 0);
                Assert.Equal(l1 + 1, l2);
            }
        }
    }
}
