using System;
using System.Linq;
using DataDeal.IHDDataView;
using DataDeal.IHDExamInfo;
using EMRS.DataModel;
using NHibernate;
using Xunit;
using Info = DataDeal.IHDExamInfo;
using View = DataDeal.IHDDataView;

namespace DataDeal.Tests
{
    public class ExamTests
    {
        private static T Make<T, V>(T rules, V validate) where T : IValidatenable<V>
        {
            rules.SetValidate(validate);
            return rules;
        }

        private static object Scalar(string sql)
        {
            using (ISession s = Db.Open())
                return s.CreateSQLQuery(sql).UniqueResult();
        }

        /// <summary>
        /// A native select over dual of n columns, null but for the (index, literal) pairs given.
        /// </summary>
        private static string Row(int n, params object[] pairs)
        {
            string[] cols = Enumerable.Repeat("null", n).ToArray();
            for (int i = 0; i < pairs.Length; i += 2)
                cols[(int)pairs[i]] = (string)pairs[i + 1];
            return "select " + string.Join(",", cols.Select((c, i) => c + " c" + i)) + " from dual";
        }

        [Fact]
        public void GetDicomSettingInfo_reads_the_setting_of_an_address()
        {
            Db.Exec("delete from DICOM_SETTING_INFO",
                "insert into DICOM_SETTING_INFO values ('127.0.0.1', 'PACS_AE', 104, '1.2.840.10008.1.2')",
                "insert into DICOM_SETTING_INFO values ('127.0.0.2', 'OTHER', 105, null)");
            using (ISession s = Db.Open())
            {
                IHDDicomSettingInfo info = null;
                Assert.Equal(1, Make(new DicomSettingInfoRules(new DicomSettingInfoDAO(s)), new DicomSettingInfoValidate())
                    .GetDicomSettingInfo("127.0.0.1", ref info));
                Assert.Equal(new object[] { "PACS_AE", 104, "127.0.0.1", "1.2.840.10008.1.2" },
                    new object[] { info.strAEName, info.nPort, info.strIP, info.strTransferSyntax });
            }
        }

        [Fact]
        public void GetExamMasterItemDataList_reads_the_data_of_an_exam_and_local_id()
        {
            Db.Exec("delete from EXAM_MASTER_ITEM_DATA",
                "insert into EXAM_MASTER_ITEM_DATA values (1, 'E1', 'CT', 'L1', 'JPG', '/a/1.jpg', 'DCM', '/a/1.dcm', '0')",
                "insert into EXAM_MASTER_ITEM_DATA values (2, 'E1', 'CT', 'L2', 'AVI', '/a/2.avi', null, null, '1')",
                "insert into EXAM_MASTER_ITEM_DATA values (3, 'E2', 'CT', 'L1', 'JPG', '/b/3.jpg', null, null, '0')");
            using (ISession s = Db.Open())
            {
                View.ExamMasterItemDataRules rules = Make(new View.ExamMasterItemDataRules(new ExamMasterItemDataDAO(s)), new View.ExamMasterItemDataValidate());
                IHDExamMasterItemDataQry qry = new IHDExamMasterItemDataQry { strExamNo = "E1", strPatientLocalID = "L1" };
                IHDExamMasterItemDataList lst = null;
                Assert.Equal(1, rules.GetExamMasterItemDataList(qry, ref lst));
                IHDExamMasterItemData d = lst[0];
                Assert.Equal(new object[] { 1L, "E1", "CT", "L1", "JPG", "/a/1.jpg", "DCM", "/a/1.dcm", "0" },
                    new object[] { d.lSerialNo, d.strExamNo, d.strDicomModality, d.strPatientLocalID, d.strFirstMediaType, d.strFirstPath, d.strSecondMediaType, d.strSecondPath, d.strDataType });
                qry.strPatientLocalID = null;
                Assert.Equal(2, rules.GetExamMasterItemDataList(qry, ref lst));
            }
        }

        [Fact]
        public void GetExamMasterItemList_reads_the_items_of_an_exam()
        {
            Db.Exec("delete from EXAM_MASTER_ITEMS",
                "insert into EXAM_MASTER_ITEMS (SERIAL_NO, EXAM_NO, EXAM_ITEM, ITEM_ID, PATIENT_LOCAL_ID, RESULT_STATUS, COSTS, REPORT_NO, SCHEDULED_DATE_TIME) values (1, 'E1', '胸部CT', 'I1', 'L1', 'N', 120.5, null, '2026-03-01 08:30:00')",
                "insert into EXAM_MASTER_ITEMS (SERIAL_NO, EXAM_NO, EXAM_ITEM, ITEM_ID, PATIENT_LOCAL_ID, REPORT_NO) values (2, 'E1', '头颅CT', 'I2', 'L1', 7)",
                "insert into EXAM_MASTER_ITEMS (SERIAL_NO, EXAM_NO, ITEM_ID) values (3, 'E2', 'I1')");
            using (ISession s = Db.Open())
            {
                View.ExamMasterItemsRules rules = Make(new View.ExamMasterItemsRules(new View.ExamMasterItemsDAO(s)), new View.ExamMasterItemsValidate());
                IHDExamMasterItemsList lst = null;
                Assert.Equal(2, rules.GetExamMasterItemList(new IHDExamMasterItemQry { strExamNo = "E1", strPatientLocalID = "L1" }, ref lst));
                Assert.Equal(1, rules.GetExamMasterItemList(new IHDExamMasterItemQry { strExamNo = "E1", strItemID = "I1" }, ref lst));
                IHDExamMasterItems item = lst[0];
                Assert.Equal(new object[] { 1L, "胸部CT", IHDEnumResultStatus.Nonperform, 120.5, 0L, new DateTime(2026, 3, 1, 8, 30, 0) },
                    new object[] { item.lSerialNo, item.strExamItem, item.eResultStatus, item.dCosts, item.lReportNo, item.dtScheduledDate });
            }
        }

        [Fact]
        public void GetExamInfo_joins_exam_items_and_images_of_a_patient()
        {
            Db.Exec("delete from EXAM_MASTER", "delete from EXAM_ITEMS", "delete from EXAM_IMAGE_INDEX",
                "insert into EXAM_MASTER (EXAM_NO, PATIENT_ID, PATIENT_LOCAL_ID, EXAM_CLASS, EXAM_DATE_TIME) values ('E1', 'P1', 'L1', 'CT', '2026-03-01 09:00:00')",
                "insert into EXAM_MASTER (EXAM_NO, PATIENT_ID, PATIENT_LOCAL_ID, EXAM_CLASS) values ('E2', 'P2', 'L2', 'MR')",
                "insert into EXAM_ITEMS (EXAM_NO, EXAM_ITEM_NO, EXAM_ITEM) values ('E1', 1, '胸部CT')",
                "insert into EXAM_ITEMS (EXAM_NO, EXAM_ITEM_NO, EXAM_ITEM) values ('E2', 1, '头颅MR')",
                "insert into EXAM_IMAGE_INDEX values ('E1', 'DICOM')",
                "insert into EXAM_IMAGE_INDEX values ('E2', 'DICOM')");
            using (ISession s = Db.Open())
            {
                IHDExamRecordRules rules = Make(new IHDExamRecordRules(new IHDExamRecordDAO(s)), new IHDExamRecordValidate());
                IHDExamRecordList lst = null;
                Assert.Equal(1, rules.GetExamInfo(new IHDExamQry { strPatientID = "P1", strExamClass = "CT" }, ref lst));
                Assert.Equal(new object[] { "L1", "CT", new DateTime(2026, 3, 1, 9, 0, 0), "胸部CT", "DICOM" },
                    new object[] { lst[0].strExamID, lst[0].strExamCLASS, lst[0].dtExamDate, lst[0].strExamItem, lst[0].strExamDataType });
                Assert.Equal(2, rules.GetExamInfo(new IHDExamQry(), ref lst));
            }
        }

        [Fact]
        public void ExamMasterRules_inserts_reads_and_updates_an_exam()
        {
            Db.Exec("delete from EXAM_MASTER", "delete from SEX_DICT", "insert into SEX_DICT values (1, '1', '男')");
            IHDPatExamMaster m = new IHDPatExamMaster { strExamNo = "E1", strPatientID = "P1", nVisitID = 2, chLocalIDClass = 'I',
                ePriorityIndicator = (IHDEnumPatExamAppoPriIndi)1, eExamMode = (IHDEnumExamMode)'A', eResultStatus = IHDEnumResultStatus.Nonperform,
                strExamClass = "CT", dCosts = 80.5, dtReqDateTime = new DateTime(2026, 3, 1, 8, 0, 0) };
            m.clsPatBasicInfo.strName = "张三";
            m.clsPatBasicInfo.strSex = "男";
            using (ISession s = Db.Open())
            {
                ExamMasterRules rules = Make(new ExamMasterRules(new ExamMasterDAO(s)), new ExamMasterValidate());
                Assert.Equal(1, rules.InsertPatExamMaster(m));
                Assert.Equal(1, rules.InsertPatExamMaster(new ModelMapping.ExamMaster { ExamNo = "E2", ResultStatus = "C" }));
                IHDPatExamMaster back = null;
                Assert.Equal(1, rules.GetPatExamMaster("E1", ref back));
                Assert.Equal(new object[] { "P1", 2, 'I', 1, 'A', IHDEnumResultStatus.Nonperform, "CT", 80.5, "张三", '1' },
                    new object[] { back.strPatientID, back.nVisitID, back.chLocalIDClass, (int)back.ePriorityIndicator, (char)back.eExamMode, back.eResultStatus,
                        back.strExamClass, back.dCosts, back.clsPatBasicInfo.strName, back.clsPatBasicInfo.chSexCode });
            }
            using (ISession s = Db.Open())
            {
                ExamMasterRules rules = Make(new ExamMasterRules(new ExamMasterDAO(s)), new ExamMasterValidate());
                m.strExamClass = "MR";
                m.dCosts = 0;
                rules.UpdatePatExamMaster(m);
                Assert.Equal(1, rules.UpdatePatExamMaster("E1", "空腹", "C", "2026-03-02 10:00:00"));
                Assert.Equal(1, rules.UpdateExamOrderStatusByExamNo("E1", IHDEnumResultStatus.Nonperform));
                Assert.Equal(1, rules.UpdateExamMasterByExamNo("E1", "李四", "2026-03-03 11:00:00", "C"));
                Assert.Equal(1, rules.UpdateStudyUIDByExamNo("E1"));
                Assert.Equal(0, rules.UpdateStudyUIDByExamNo("E9"));
                IHDExamResultStatusInfoList lst = new IHDExamResultStatusInfoList();
                Assert.Equal(2, rules.GetExamResultStatusList(new IHDExamNoList { "E1", "E2", "E3" }, ref lst));
                Assert.All(lst, x => Assert.Equal(IHDEnumResultStatus.OrderStatus_Execute_Canceled2, x.eResultStatus));
                Assert.Throws<CIHDDBException>(() => rules.GetExamResultStatusList(new IHDExamNoList(), ref lst));
            }
            Assert.Equal("MR||空腹|2026-03-02 10:00:00|C|李四|2026-03-03 11:00:00|1", Scalar("select EXAM_CLASS||'|'||COSTS||'|'||NOTICE||'|'||"
                + "to_char(SCHEDULED_DATE_TIME, 'yyyy-mm-dd hh24:mi:ss')||'|'||RESULT_STATUS||'|'||REPORTER||'|'||"
                + "to_char(REPORT_DATE_TIME, 'yyyy-mm-dd hh24:mi:ss')||'|'||STUDY_UID from EXAM_MASTER where EXAM_NO = 'E1'"));
        }

        [Fact]
        public void EcgExamDataRules_inserts_updates_and_hands_out_a_pending_exam()
        {
            Db.Exec("delete from ECG_EXAM_DATA");
            using (ISession s = Db.Open())
            {
                EcgExamDataRules rules = Make(new EcgExamDataRules(new EcgExamDataDAO(s)), new EcgExamDataValidate());
                rules.InsertEcgExamData("E1");
                rules.InsertEcgExamData("E2");
                Assert.Equal(1, rules.UpdateEcgExamData("E1", 1));
                Assert.Equal(0, rules.UpdateEcgExamData("E9", 1));
                string strExamNo = null;
                Assert.Equal(1, rules.GetEcgExamData(ref strExamNo));
                Assert.Equal("E2", strExamNo);
                rules.UpdateEcgExamData("E2", 2);
                Assert.Equal(0, rules.GetEcgExamData(ref strExamNo));
                Assert.Null(strExamNo);
            }
            Assert.Equal(2L, Convert.ToInt64(Scalar("select count(*) from ECG_EXAM_DATA")));
        }

        [Fact]
        public void EcgPathDataRules_stores_and_lists_the_paths_of_an_exam()
        {
            Db.Exec("delete from ECG_PATH_DATA");
            using (ISession s = Db.Open())
            {
                EcgPathDataRules rules = Make(new EcgPathDataRules(new EcgPathDataDAO(s)), new EcgPathDataValidate());
                Assert.Equal(1, rules.InsertEcgPathInfo("E1", "PDF", "/ecg/E1.pdf"));
                rules.InsertEcgPathInfo("E1", "XML", "/ecg/E1.xml");
                rules.InsertEcgPathInfo("E2", "PDF", "/ecg/E2.pdf");
                IHDExamEcgPathList lst = new IHDExamEcgPathList();
                Assert.Equal(2, rules.GetEcgPathData("E1", ref lst));
                Assert.Equal(new[] { "E1 PDF /ecg/E1.pdf", "E1 XML /ecg/E1.xml" },
                    lst.Select(x => x.strExamNo + " " + x.strMedia + " " + x.strPath).OrderBy(x => x));
            }
        }

        [Fact]
        public void GetExamApplyAssist_reads_the_assist_of_a_class_and_subclass()
        {
            Db.Exec("delete from EXAM_APPLY_ASSIST",
                "insert into EXAM_APPLY_ASSIST values (1, 'CT', '胸部', '空腹', '血常规')",
                "insert into EXAM_APPLY_ASSIST values (2, 'MR', '头颅', '去除金属物品', null)");
            using (ISession s = Db.Open())
            {
                ExamApplyAssistRules rules = Make(new ExamApplyAssistRules(new ExamApplyAssistDAO(s)), new ExamApplyAssistValidate());
                IHDExamApplyAssist a = null;
                Assert.Equal(1, rules.GetExamApplyAssist(new IHDExamApplyAssistQry { strExamClass = "CT", strExamSubClass = "胸部" }, ref a));
                Assert.Equal(new object[] { 1L, "CT", "胸部", "空腹", "血常规" },
                    new object[] { a.lSerialNo, a.strExamClass, a.strExamSubClass, a.strExamRemind, a.strRelevantLabTest });
                Assert.Equal(0, rules.GetExamApplyAssist(new IHDExamApplyAssistQry { strExamClass = "CT", strExamSubClass = "头颅" }, ref a));
            }
        }

        [Fact]
        public void ExamAppointsRules_stores_finds_updates_and_deletes_appointments()
        {
            Db.Exec("delete from EXAM_APPOINTS");
            IHDPatExamMaster m = new IHDPatExamMaster { strExamNo = "E1", strPatientID = "P1", nVisitID = 1, strExamClass = "CT",
                strReqPhysician = "王医生", ePatientSource = (IHDEnumPatientSource)'O', dtReqDateTime = new DateTime(2026, 3, 1, 8, 0, 0),
                dtScheduledDate = new DateTime(2026, 3, 2, 9, 0, 0), dCosts = 100 };
            m.clsPatBasicInfo.strName = "张三";
            m.clsPatBasicInfo.strPhoneNumberHome = "010-1234";
            using (ISession s = Db.Open())
            {
                ExamAppointsRules rules = Make(new ExamAppointsRules(new ExamAppointsDAO(s)), new ExamAppointsValidate());
                Assert.Equal(1, rules.InsertPatExamAppoints(m));
                m.strExamNo = "E2";
                m.dtScheduledDate = null;
                rules.InsertPatExamAppoints(m);
                Assert.Equal(1, rules.ExistExamAppoint("E1"));
                Assert.Equal(0, rules.ExistExamAppoint("E9"));
                IHDPatExamOrder o = new IHDPatExamOrder();
                Assert.Equal(1, rules.GetAppointInfoByExamNo("E1", ref o));
                Assert.Equal(new object[] { "张三", "010-1234", 'O', 100.0, new DateTime(2026, 3, 2, 9, 0, 0) },
                    new object[] { o.strName, o.strPhoneNumber, (char)o.ePatientSource, o.dCosts, o.dtScheduledDate });
                Assert.Equal(1, rules.UpdateExamAppointsStatus("E1", "3"));
            }
            using (ISession s = Db.Open())
            {
                ExamAppointsRules rules = Make(new ExamAppointsRules(new ExamAppointsDAO(s)), new ExamAppointsValidate());
                IHDMessageInfoList msgs = null;
                Assert.Equal(1, rules.SearchDoctorMessageInfoList(new IHDMessageQry { dtStartDate = new DateTime(2026, 3, 1),
                    dtEndDate = new DateTime(2026, 3, 2), strstrDoctorName = "王医生", strPatientSource = "O" }, ref msgs));
                Assert.Equal(new object[] { "E1", "P1", "张三", "3" },
                    new object[] { msgs[0].strExamNo, msgs[0].strPatientId, msgs[0].strPatientName, msgs[0].strStatus });
                IHDExamResultStatusInfoList st = new IHDExamResultStatusInfoList();
                Assert.Equal(2, rules.GetExamAppointStatusList(new IHDExamNoList { "E1", "E2", "E3" }, ref st));
                Assert.Equal(1, rules.DeletePatExamAppoint("E1"));
            }
            Assert.Equal("E2", Scalar("select EXAM_NO from EXAM_APPOINTS"));
        }

        [Fact]
        public void InsertExamBillItems_stores_a_charge_of_an_exam_item()
        {
            Db.Exec("delete from EXAM_BILL_ITEMS");
            using (ISession s = Db.Open())
            {
                ExamBillItemsRules rules = Make(new ExamBillItemsRules(new ExamBillItemsDAO(s)), new ExamBillItemsValidate());
                Assert.Equal(1, rules.InsertExamBillItems(new IHDExamBillItems { strExamNo = "E1", nExamItemNo = 1, nChargeItemNo = 2,
                    strPatientID = "P1", chItemClass = 'D', strItemName = "CT检查费", dAmount = 1, dCosts = 200, dCharges = 180,
                    dtBillDateTime = new DateTime(2026, 3, 1, 8, 0, 0) }));
            }
            Assert.Equal("P1|D|CT检查费|1.00|200.00|180.00|2026-03-01", Scalar("select PATIENT_ID||'|'||ITEM_CLASS||'|'||ITEM_NAME||'|'||AMOUNT||'|'||COSTS||'|'||"
                + "CHARGES||'|'||to_char(BILLING_DATE_TIME, 'yyyy-mm-dd') from EXAM_BILL_ITEMS where EXAM_NO = 'E1' and EXAM_ITEM_NO = 1 and CHARGE_ITEM_NO = 2"));
        }

        [Fact]
        public void ExamItemsRules_stores_and_lists_the_items_of_an_exam()
        {
            Db.Exec("delete from EXAM_ITEMS");
            using (ISession s = Db.Open())
            {
                ExamItemsRules rules = Make(new ExamItemsRules(new ExamItemsDAO(s)), new ExamItemsValidate());
                Assert.Equal(1, rules.InsertPatExamItem(new IHDPatExamItem { strExamNo = "E1", nExamItemNo = 1, strExamItem = "胸部CT",
                    strExamItemCode = "C01", dCosts = 120.5, strExamSubClass = "胸部" }));
                rules.InsertPatExamItem(new IHDPatExamItem { strExamNo = "E1", nExamItemNo = 2, strExamItem = "腹部CT" });
                rules.InsertPatExamItem(new IHDPatExamItem { strExamNo = "E2", nExamItemNo = 1, strExamItem = "头颅MR" });
                IHDPatExamItemList lst = null;
                Assert.Equal(2, rules.GetPatExamItems("E1", ref lst));
                IHDPatExamItem i = lst.OrderBy(x => x.nExamItemNo).First();
                Assert.Equal(new object[] { "E1", 1, "胸部CT", "C01", 120.5, "胸部" },
                    new object[] { i.strExamNo, i.nExamItemNo, i.strExamItem, i.strExamItemCode, i.dCosts, i.strExamSubClass });
            }
        }

        [Fact]
        public void FetchNewMediaArchiveNo_draws_the_next_number()
        {
            using (ISession s = Db.Open())
            {
                MediaArchiveRules rules = Make(new MediaArchiveRules(new MediaArchiveDAO(s)), new MediaArchiveValidate());
                long l1 = 0, l2 = 0;
                Assert.Equal(1, rules.FetchNewMediaArchiveNo(ref l1));
                rules.FetchNewMediaArchiveNo(ref l2);
                Assert.True(l1 > 0);
                Assert.Equal(l1 + 1, l2);
            }
        }
    }
}
