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
