/*
 * Exercises the event-index, act-link, order, trail-note, reminder and medical-word rules and DAOs
 * against a real database through the Db helper. Each test clears and seeds its tables with
 * Db.Exec, opens an NHibernate session with Db.Open, wraps a DAO in its rules class and attaches a
 * validator with SetValidate before any other call. The rules methods return a count and fill a
 * list or object passed by ref, and the tests assert both. Where a test writes and then reads, the
 * read often runs in a second session, or through Scalar or Count outside any session, so the
 * values come back from the tables rather than from the first session.
 */
using System;
using System.Collections;
using System.Linq;
using DataDeal.IHDEventIndex;
using DataDeal.IHDMedicalWordTreat;
using DataDeal.IHDRemindInfo;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using Xunit;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    /// <summary>
    /// The event index (IHDEventIndex), reminders (IHDRemindInfo) and medical words
    /// (IHDMedicalWordTreat).
    /// </summary>
    public class EventIndexTests
    {
        /// <summary>
        /// Base instant for every expected time, so Day.AddHours(9) equals the 09:00 rows the SQL
        /// seeds on the same day, and Day.AddDays(1) the rows of the next day.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 3, 1);

        /// <summary>
        /// Each dictionary is emptied and given exactly one row, so every Get method must return 1
        /// and map the columns into the named fields checked below.
        /// </summary>
        [Fact]
        public void The_act_dictionaries_read_every_row()
        {
            // Values follow column order: the ACT_DICT row carries subclass '11' and data source
            // 'DS1', which the asserts on acts[0] read back.
            Db.Exec("delete from ACT_CLASS_DICT", "insert into ACT_CLASS_DICT values ('1', '医嘱')",
                "delete from ACT_SUBCLASS_DICT", "insert into ACT_SUBCLASS_DICT values ('11', '1', '长期医嘱')",
                "delete from ACT_LINK_DICT", "insert into ACT_LINK_DICT values ('L1', '执行')",
                "delete from ACT_DICT", "insert into ACT_DICT values ('A1', '体温', '1', '11', 'DS1')",
                "delete from ACT_DATASOURCE_DICT", "insert into ACT_DATASOURCE_DICT values ('DS1', 'ORACLE', 'host', 'u', 'p', 'T')");
            using (ISession session = Db.Open())
            {
                ActClassDictRules classRules = new ActClassDictRules(new ActClassDictDAO(session));
                // Every rules object in this file gets its validator before its first query, and
                // the other tests keep the same order.
                classRules.SetValidate(new ActClassDictValidate());
                // The list starts as null and the Get call creates and fills it, while the return
                // value is the number of rows read.
                IHDActClassDictList classes = null;
                Assert.Equal(1, classRules.GetActClassDict(ref classes));
                Assert.Equal("医嘱", classes[0].strActClassName);

                ActSubclassDictRules subRules = new ActSubclassDictRules(new ActSubclassDictDAO(session));
                subRules.SetValidate(new ActSubclassDictValidate());
                IHDActSubClassDictList subs = null;
                Assert.Equal(1, subRules.GetActSubClassDict(ref subs));
                Assert.Equal("1", subs[0].strActClassCode);
                Assert.Equal("长期医嘱", subs[0].strActSubClassName);

                ActLinkDictRules linkRules = new ActLinkDictRules(new ActLinkDictDAO(session));
                linkRules.SetValidate(new ActLinkDictValidate());
                IHDActLinkDictList links = null;
                Assert.Equal(1, linkRules.GetActLinkDict(ref links));
                Assert.Equal("L1", links[0].strActLinkTypeCode);
                Assert.Equal("执行", links[0].strActLinkTypeName);

                ActDictRules actRules = new ActDictRules(new ActDictDAO(session));
                actRules.SetValidate(new ActDictValidate());
                IHDActInfoDictList acts = null;
                Assert.Equal(1, actRules.GetActDict(ref acts));
                Assert.Equal("体温", acts[0].strActName);
                Assert.Equal("11", acts[0].strActSubClassCode);
                Assert.Equal("DS1", acts[0].strActDataSourceID);

                ActDatasourceDictRules dsRules = new ActDatasourceDictRules(new ActDatasourceDictDAO(session));
                dsRules.SetValidate(new ActDatasourceDictValidate());
                IHDDataSourceDictList sources = null;
                Assert.Equal(1, dsRules.GetDataSourceDict(ref sources));
                Assert.Equal("host", sources[0].strDataSourceAddress);
                Assert.Equal("T", sources[0].strDetailTarget);
            }
        }

        /// <summary>
        /// Two rows share INDEX1 but belong to DS1 and DS2, so a result of 1 shows the rows are
        /// filtered by the data source id passed in.
        /// </summary>
        [Fact]
        public void ActDatasourceIndexRules_reads_the_indexes_of_one_data_source()
        {
            Db.Exec("delete from ACT_DATASOURCE_INDEX",
                "insert into ACT_DATASOURCE_INDEX values ('DS1', 'EXAM_NO', 'INDEX1', 'string')",
                "insert into ACT_DATASOURCE_INDEX values ('DS2', 'TEST_NO', 'INDEX1', 'string')");
            using (ISession session = Db.Open())
            {
                ActDatasourceIndexRules rules = new ActDatasourceIndexRules(new ActDatasourceIndexDAO(session));
                rules.SetValidate(new ActDatasourceIndexValidate());
                IHDDataSourceIndexList list = null;
                Assert.Equal(1, rules.GetDataSourceIndex("DS1", ref list));
                Assert.Equal("EXAM_NO", list[0].strIndexCol);
                Assert.Equal("INDEX1", list[0].strIndexVal);
            }
        }

        /// <summary>
        /// Builds ActIndexRules over the given session, so the test below can write in one session
        /// and read in a fresh one.
        /// </summary>
        private static ActIndexRules IndexRules(ISession session)
        {
            ActIndexRules rules = new ActIndexRules(new ActIndexDAO(session));
            rules.SetValidate(new ActIndexValidate());
            return rules;
        }

        [Fact]
        public void ActIndexRules_writes_and_finds_acts()
        {
            // The ORDERS row for patient P9 is the only input to ImportHistoryData at the end of
            // this test. Its ORDER_NO 3 and ORDER_SUB_NO 1 must come back as INDEX1 '3|1'.
            Db.Exec("delete from ACT_INDEX", "delete from ORDERS",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ORDER_CODE, ORDER_TEXT, START_DATE_TIME) values ('P9', 1, 3, 1, 'O1', '青霉素', '2026-03-02 08:00:00')");
            long l1 = 0, l2 = 0;
            using (ISession session = Db.Open())
            {
                ActIndexRules rules = IndexRules(session);
                // The first call must return 1 and fill l1. The test only requires the next id to
                // be larger, not consecutive.
                Assert.Equal(1, rules.FetchNewActID(ref l1));
                rules.FetchNewActID(ref l2);
                Assert.True(l2 > l1);
                // Act l1 sits at 09:00 on Day with all three indexes set. Act l2 below runs from
                // 08:00 on Day+1 to Day+2 and has no visit date.
                Assert.Equal(1, rules.InsertActIndexInfo(new IHDActIndexInfo { lActID = l1, strActClassCode = "1", strActCode = "A1", strObjectID = "P1", nVisitID = 1, strIndex1 = "5|1", strIndex2 = "B", strIndex3 = "C", dtActTime = Day.AddHours(9), dtVisitDate = Day, strActKeyWord = "K" }));
                rules.InsertActIndexInfo(new IHDActIndexInfo { lActID = l2, strActClassCode = "1", strActCode = "A2", strObjectID = "P1", nVisitID = 1, strIndex1 = "6|1", dtActTime = Day.AddDays(1).AddHours(8), dtActEndTime = Day.AddDays(2) });
                // Rewrites the l2 row with status "2". The fresh session then reads that status
                // back by id.
                Assert.Equal(1, rules.UpdateActIndexInfo(new IHDActIndexInfo { lActID = l2, strActClassCode = "1", strActCode = "A2", strObjectID = "P1", nVisitID = 1, strIndex1 = "6|1", strActStatusCode = "2", dtActTime = Day.AddDays(1).AddHours(8), dtActEndTime = Day.AddDays(2) }));
            }
            using (ISession session = Db.Open())
            {
                ActIndexRules rules = IndexRules(session);
                IHDActIndexInfo info = new IHDActIndexInfo();
                Assert.Equal(1, rules.GetActIndexInfoByActId(l2, ref info));
                Assert.Equal("2", info.strActStatusCode);

                IHDActIndexInfoList list = null;
                // The query carries 05:00 while l1 stored its visit date at midnight, yet l1 is
                // the single hit, so the visit date is not matched to the exact instant.
                Assert.Equal(1, rules.GetActIndex(new IHDActQry { strObjectID = "P1", nVisitID = 1, dtVisitDate = Day.AddHours(5) }, ref list));
                Assert.Equal(l1, list[0].lActID);
                // Both act times, Day 09:00 and Day+1 08:00, fall within Day to Day+3, giving 2.
                Assert.Equal(2, rules.GetActIndex(new IHDActQry { strObjectID = "P1", dtActTimeFrom = Day, dtActTimeTo = Day.AddDays(3) }, ref list));
                // With the flag set and both bounds at Day+1, the detail overload is expected to
                // return one act, l1.
                Assert.Equal(1, rules.GetActIndex(true, new IHDActDetailQuery { strObjectID = "P1", dtActTimeFrom = Day.AddDays(1), dtActTimeTo = Day.AddDays(1) }, ref list));
                Assert.Equal(l1, list[0].lActID);

                IHDActDateList dates = null;
                // The act dates come back as midnight values, one per act day: Day for l1 and
                // Day+1 for l2, in that order.
                Assert.Equal(1, rules.GetActDate(new IHDActDateQry { strObjectID = "P1", nVisitID = 1 }, ref dates));
                Assert.Equal(new[] { Day, Day.AddDays(1) }, dates.ToArray());

                // Each query fills the list slot at its own position. "A2" finds l2 and "none"
                // leaves a null in slot 1, while the return value counts the two queries.
                IHDActQueryList qry = new IHDActQueryList { new IHDActQry { strActCode = "A2" }, new IHDActQry { strActCode = "none" } };
                list = null;
                Assert.Equal(2, rules.GetActIndexByQueryList(qry, ref list));
                Assert.Equal(l2, list[0].lActID);
                Assert.Null(list[1]);

                // Matches on object, visit and all three index columns. Only l1 has "5|1", "B" and
                // "C".
                qry = new IHDActQueryList { new IHDActQry { strObjectID = "P1", strIndex1 = "5|1", strIndex2 = "B", strIndex3 = "C", nVisitID = 1 } };
                Assert.Equal(1, rules.GetOrderCheckActIndexByQueryList(qry, ref list));
                Assert.Equal(l1, list[0].lActID);

                // Copies the ORDERS row of P9 into ACT_INDEX. The Scalar check after the session
                // is closed finds it under class '1' and act code 'O1' taken from ORDER_CODE.
                Assert.Equal(1, rules.ImportHistoryData("P9"));
            }
            Assert.Equal("3|1", Scalar("select INDEX1 from ACT_INDEX where OBJECT_ID = 'P9' and ACT_CLASS_CODE = '1' and ACT_CODE = 'O1'"));
        }

        /// <summary>
        /// The temp rows are keyed by client id. Serial numbers come from FetchNewActIndexTempID
        /// for the plain and backup inserts and are used again to delete.
        /// </summary>
        [Fact]
        public void ActIndexTempRules_keeps_the_acts_of_a_client()
        {
            Db.Exec("delete from ACT_INDEX_TEMP");
            using (ISession session = Db.Open())
            {
                ActIndexTempRules rules = new ActIndexTempRules(new ActIndexTempDAO(session));
                rules.SetValidate(new ActIndexTempValidate());
                long l1 = 0, l2 = 0;
                Assert.Equal(1, rules.FetchNewActIndexTempID(ref l1));
                rules.FetchNewActIndexTempID(ref l2);
                Assert.Equal(1, rules.InsertActIndexTemp(new IHDActIndexTemp { lSerialNo = l1, strActClientId = "C1", strActCode = "A1", dtActTime = Day }));
                Assert.Equal(1, rules.InsertActIndexTempBackup(new IHDActIndexTemp { lSerialNo = l2, strActClientId = "C1", strActCode = "A2" }));
                IHDActIndexTempList list = null;
                // Both the plain and the backup getter report two rows for client C1 after one
                // plain and one backup insert.
                Assert.Equal(2, rules.GetActIndexTemp("C1", ref list));
                Assert.Equal("A1", list[0].strActCode);
                Assert.Equal(Day, list[0].dtActTime);
                Assert.Equal(2, rules.GetActIndexTempBackup("C1", ref list));
                Assert.Equal(1, rules.DeleteActIndexTemp(l1));
                Assert.Equal(1, rules.DeleteActIndexTempBackup(l2));

                // These rows carry no serial number. InsertActIndexTemp1 takes the whole list and
                // must report one insert per row.
                IHDActIndexTempList rows = new IHDActIndexTempList
                {
                    new IHDActIndexTemp { strActClientId = "C2", strActClassCode = "1", strActCode = "B1", dtActTime = Day.AddHours(9.5), nVisitID = 2 },
                    new IHDActIndexTemp { strActClientId = "C2", strActClassCode = "1", strActCode = "B2" }
                };
                Assert.Equal(2, rules.InsertActIndexTemp1(rows));
                Assert.Equal(2, rules.GetActIndexTemp("C2", ref list));
                // Rows come back in insert order. 9.5 hours is 09:30, and the unset time of B2
                // stays null instead of getting a default.
                Assert.Equal(new[] { "B1", "B2" }, list.Select(x => x.strActCode).ToArray());
                Assert.Equal(Day.AddHours(9.5), list[0].dtActTime);
                Assert.Equal(2, list[0].nVisitID);
                Assert.Null(list[1].dtActTime);
            }
        }

        /// <summary>
        /// Two links touch act 1, once as source (1→2) and once as target (3→1), so each end filter
        /// finds one and a value outside both ends finds both.
        /// </summary>
        [Fact]
        public void ActLinkRules_inserts_links_and_finds_them_from_either_end()
        {
            Db.Exec("delete from ACT_LINK");
            using (ISession session = Db.Open())
            {
                ActLinkRules rules = new ActLinkRules(new ActLinkDAO(session));
                rules.SetValidate(new ActLinkValidate());
                Assert.Equal(2, rules.InsertActLinkInfo(new IHDActLinkInfoList
                {
                    new IHDActLinkInfo { lSourceActID = 1, strLinkTypeCode = "L1", lTargetActID = 2 },
                    new IHDActLinkInfo { lSourceActID = 3, strLinkTypeCode = "L2", lTargetActID = 1 }
                }));
                IHDActLinkInfoList list = null;
                Assert.Equal(1, rules.GetActLinkList(new IHDActLinkQry { eSourceOrTarget = IHDEnumActorLabel.enumTargetActID, lActID = 1 }, ref list));
                Assert.Equal(3, list[0].lSourceActID);
                Assert.Equal(1, rules.GetActLinkList(new IHDActLinkQry { eSourceOrTarget = IHDEnumActorLabel.enumSourceActID, lActID = 1 }, ref list));
                Assert.Equal(2, list[0].lTargetActID);
                // Value 9 matches neither named end and returns both links of act 1. With only
                // strLinkCode "L2" and no act id it returns the one L2 link.
                Assert.Equal(2, rules.GetActLinkList(new IHDActLinkQry { eSourceOrTarget = (IHDEnumActorLabel)9, lActID = 1 }, ref list));
                Assert.Equal(1, rules.GetActLinkList(new IHDActLinkQry { eSourceOrTarget = (IHDEnumActorLabel)9, strLinkCode = "L2" }, ref list));
                // Leaving eSourceOrTarget at its default makes the call throw
                // CIHDDBInvalidParamExp instead of returning a count.
                Assert.Throws<CIHDDBInvalidParamExp>(() => rules.GetActLinkList(new IHDActLinkQry { lActID = 1 }, ref list));
            }
        }

        /// <summary>
        /// Act 2 names hospital H9, which has no HOSPITAL_INDEX row. It must still be returned,
        /// with its code kept and a null name, so the hospital join does not drop acts.
        /// </summary>
        [Fact]
        public void IHDActIndexInfoRules_gives_each_act_its_hospital_by_the_outer_join()
        {
            Db.Exec("delete from ACT_INDEX", "delete from HOSPITAL_INDEX",
                "insert into HOSPITAL_INDEX (HOSPITAL_CODE, HOSPITAL_ALIAS) values ('H1', '总院')",
                "insert into ACT_INDEX (ACT_ID, OBJECT_ID, VISIT_ID, ACT_CODE, HOSPITAL_CODE, ACT_TIME, ACT_END_TIME) values (1, 'P1', 1, 'A1', 'H1', '2026-03-01 09:00:00', null)",
                "insert into ACT_INDEX (ACT_ID, OBJECT_ID, VISIT_ID, ACT_CODE, HOSPITAL_CODE, ACT_TIME, ACT_END_TIME) values (2, 'P1', 1, 'A2', 'H9', '2026-03-02 09:00:00', '2026-03-02 10:00:00')");
            using (ISession session = Db.Open())
            {
                IHDActIndexInfoRules rules = new IHDActIndexInfoRules(new IHDActIndexInfoDAO(session));
                rules.SetValidate(new IHDActIndexInfoValidate());
                IHDActIndexInfoList list = null;
                Assert.Equal(2, rules.GetActIndex_forEHR(new IHDActQry { strObjectID = "P1", nVisitID = 1 }, ref list));
                Assert.Equal(new long?[] { 1, 2 }, list.Select(x => x.lActID).ToArray());
                Assert.Equal("H1", list[0].strHospitalID);
                Assert.Equal("总院", list[0].strHospitalName);
                Assert.Equal("H9", list[1].strHospitalID);
                Assert.Null(list[1].strHospitalName);
                // With the flag set and a start of 11:00 on Day+1, only act 1 is expected. Act 1
                // has a null end time, while act 2 ended at 10:00 that day.
                Assert.Equal(1, rules.GetActIndex_forEHR(true, new IHDActDetailQuery { strObjectID = "P1", dtActTimeFrom = Day.AddDays(1).AddHours(11) }, ref list));
                Assert.Equal(1, list[0].lActID);
            }
        }

        [Fact]
        public void IHDOrderListRules_finds_the_orders_of_acts()
        {
            // Both acts point at order 5/1 through INDEX1 '5|1', and order 6 is not referenced. A
            // count of 1 shows the shared order is listed once.
            Db.Exec("delete from ACT_INDEX", "delete from ORDERS",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ORDER_TEXT, REPEAT_INDICATOR, DOSAGE) values ('P1', 1, 5, 1, '青霉素', 1, 0.5)",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ORDER_TEXT) values ('P1', 1, 6, 1, '阿莫西林')",
                "insert into ACT_INDEX (ACT_ID, OBJECT_ID, VISIT_ID, ACT_CODE, INDEX1, ACT_TIME) values (1, 'P1', 1, 'A1', '5|1', '2026-03-01 09:00:00')",
                "insert into ACT_INDEX (ACT_ID, OBJECT_ID, VISIT_ID, ACT_CODE, INDEX1, ACT_TIME) values (2, 'P1', 1, 'A1', '5|1', '2026-03-01 10:00:00')");
            using (ISession session = Db.Open())
            {
                IHDOrderListRules rules = new IHDOrderListRules(new IHDOrderListDAO(session));
                rules.SetValidate(new IHDOrderListValidate());
                IHDOrderList list = null;
                Assert.Equal(1, rules.GetOrderByActIndex(new IHDActDetailQuery { strObjectID = "P1", strActCode = "A1", dtActTimeFrom = Day }, ref list));
                Assert.Equal(5, list[0].nOrderNo);
                Assert.Equal("青霉素", list[0].strOrderText);
                // REPEAT_INDICATOR 1 maps to LongTerm and DOSAGE 0.5 comes back as a double.
                Assert.Equal(IHDEnumOrderRepeatIndicator.LongTerm, list[0].eRepeatIndicator);
                Assert.Equal(0.5, list[0].dDosage);
            }
        }

        [Fact]
        public void TrailItemsRules_inserts_reads_and_updates_a_note()
        {
            Db.Exec("delete from TRAIL_ITEMS");
            using (ISession session = Db.Open())
            {
                TrailItemsRules rules = new TrailItemsRules(new TrailItemsDAO(session));
                rules.SetValidate(new TrailItemsValidate());
                long id = 0;
                // The id comes from FetchNewTrailItemID and is set on the item before insert. The
                // update then rewrites that same row with the new description.
                Assert.Equal(1, rules.FetchNewTrailItemID(ref id));
                IHDTrailItems item = new IHDTrailItems { lItemID = id, strPatientID = "P1", nVisitId = 2, strRecordDoctorId = "D1", strRecordDoctorName = "张", strItemDepict = "复查", dtRecordDateTime = Day };
                Assert.Equal(1, rules.InsertTrailItems(item));
                item.strItemDepict = "复查血常规";
                Assert.Equal(1, rules.UpdateTrailItem(item));
                // This insert leaves out the visit, description and record time and must throw
                // CIHDDBException instead of returning a count.
                Assert.Throws<CIHDDBException>(() => rules.InsertTrailItems(new IHDTrailItems { lItemID = id + 1, strPatientID = "P1", strRecordDoctorId = "D1", strRecordDoctorName = "张" }));
            }
            using (ISession session = Db.Open())
            {
                TrailItemsRules rules = new TrailItemsRules(new TrailItemsDAO(session));
                rules.SetValidate(new TrailItemsValidate());
                IHDTrailItems read = new IHDTrailItems();
                // The second session does not see the earlier local id, so it takes the highest
                // ITEM_ID from the table.
                long id = Convert.ToInt64(Scalar("select max(ITEM_ID) from TRAIL_ITEMS"));
                Assert.Equal(1, rules.GetTrailItemsInfoByItemID(id, ref read));
                Assert.Equal("复查血常规", read.strItemDepict);
                Assert.Equal(2, read.nVisitId);
                // An id with no row returns 0 instead of throwing.
                Assert.Equal(0, rules.GetTrailItemsInfoByItemID(id + 1, ref read));
            }
        }

        [Fact]
        public void EmrTimelineDictDAO_and_RemindDAO_read_and_write_their_tables()
        {
            // The third column, 8, is what nEMRRecTimeLine reads back. The REMIND table is emptied
            // so the counts below start from zero.
            Db.Exec("delete from EMR_TIMELINE_DICT", "insert into EMR_TIMELINE_DICT values ('E1', '首次病程', 8, '入院8小时内')",
                "delete from REMIND");
            using (ISession session = Db.Open())
            {
                IHDTimeLineList lines = null;
                IEmrTimelineDictDAO<Remind> timeline = new EmrTimelineDictDAO(session);
                // Load takes an HQL query and fills the ref list with the rows it finds.
                Assert.Equal(1, timeline.Load("from EmrTimelineDict", ref lines));
                Assert.Equal(8, lines[0].nEMRRecTimeLine);
                Assert.Equal("首次病程", lines[0].strEMRTypeName);

                IRemindDAO<Remind> remind = new RemindDAO(session);
                remind.Save(new Remind { RemindId = 1 });
                // Update is called for id 2, which was never saved, yet Load counts three rows, so
                // that call also leaves a row in the table.
                remind.Update(new Remind { RemindId = 2 });
                remind.Save(new Remind { RemindId = 3 });
                Assert.Equal(3, remind.Load("from Remind").Count);
                // Delete takes an HQL query and returns the rows it removed: ids 2 and 3. The
                // Count after the session closes leaves only id 1.
                Assert.Equal(2, remind.Delete("from Remind r where r.RemindId > 1"));
            }
            Assert.Equal(1, Count("REMIND"));
        }

        [Fact]
        public void MedicalWordRecDAO_saves_and_lists_records()
        {
            Db.Exec("delete from MEDICAL_WORD_REC",
                "insert into MEDICAL_WORD_REC (PATIENT_ID, VISIT_ID, REC_NO, NAME, AGE, ADMISSION_DATE_TIME, \"CONDITION\", REQ_DEPT_NAME) values ('P1', 1, 7, '李', 40, '2026-03-01 09:00:00', '一般', '内科')");
            using (ISession session = Db.Open())
            {
                MedicalWordRecDAO dao = new MedicalWordRecDAO(session);
                // Runs the SQL given and returns its single value. With one seeded row of REC_NO 7
                // the result is 7 + 1 = 8.
                decimal next = dao.FetchMaxMedicalWordRecNo("select nvl(max(REC_NO), 0) + 1 from MEDICAL_WORD_REC");
                Assert.Equal(8m, next);
                dao.Save(new MedicalWordRec { RecNo = next });
                // Flush writes the saved record before the native SQL query below, which must see
                // it to return 2 rows.
                session.Flush();
                IHDMedicalWordRecList list = new IHDMedicalWordRecList();
                // Column order matters here because the list is filled from the result positions.
                // Ordering by REC_NO puts the seeded row 7 first and the new row 8 second.
                Assert.Equal(2, dao.GetMedicalWordRecList("select PATIENT_ID, VISIT_ID, MEDICAL_TITLE, REC_DATE, REC_NO, REPORT_DATE, INP_NO, NAME, SEX, AGE, BIRTH_PLACE, IDENTITY_NO, IDENTITY, CHARGE_TYPE, UNIT_IN_CONTRACT, SERVICE_AGENCY, MAILING_ADDRESS, NEXT_OF_KIN, RELATIONSHIP, NEXT_OF_KIN_ADDR, NEXT_OF_KIN_PHONE, DEPT_ADMISSION_TO, ADMISSION_DATE_TIME, DEPT_DISCHARGE_FROM, DISCHARGE_DATE_TIME, WARD_CODE, DEPT_CODE, BED_NO, DOCTOR, UPPER_DOCTOR, DREITOR_DOCTOR, IN_DIAG, DIAG, OUT_DIAG, IN_CONDITION, \"CONDITION\", OUT_CONDITION, HOS_SM, DOCTOR_SM, PAT_SM, MEMO, MEMO1, MEMO2, MEMO3, MEMO4, MEMO5, SM, SM1, REQ_DEPT_NAME from MEDICAL_WORD_REC order by REC_NO", ref list));
                Assert.Equal("李", list[0].strName);
                Assert.Equal(40, list[0].nAge);
                Assert.Equal(Day.AddHours(9), list[0].dtAdmissionDateTime);
                Assert.Equal("一般", list[0].strCondition);
                Assert.Equal("内科", list[0].strReqDeptName);
                Assert.Equal(8, list[1].nRecNo);
            }
        }
    }
}
