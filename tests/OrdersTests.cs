/*
 * Tests the data layer for doctor orders, order charges, inpatient prescriptions, nursing records,
 * inpatient lookup and order groups against a real database. Each test first wipes and seeds the
 * tables it reads, opens a session, and builds a rules object from a DAO and a validator, or calls
 * a DAO directly. It then checks both the return values and the mapped fields of the result lists.
 * Many tests end by reading a table back as one concatenated string after the session closes,
 * which shows what was actually stored. Several tests share tables such as ORDERS and
 * PAT_MASTER_INDEX. xUnit runs the tests of one class one after another, so one test never resets
 * a table that another test in this class is still using.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataDeal.IHDDoctorOrderPrice;
using DataDeal.IHDInHosPrescInfo;
using DataDeal.IHDOrdersTreat;
using EMRS.DataModel;
using NHibernate;
using Xunit;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    /// <summary>
    /// Orders and inpatient prescriptions: IHDDoctorOrderPrice, IHDInHosPrescInfo and
    /// IHDOrdersTreat.
    /// </summary>
    public class OrdersTests
    {
        /// <summary>
        /// A fixed timestamp with a non-midnight time, shared by all tests. Date-range queries and
        /// the date-plus-number prescription keys built below are all derived from it.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2021, 3, 2, 10, 30, 0);

        /// <summary>
        /// The seed data holds one drug clinic item and one administration clinic item. Each maps
        /// through CLINIC_VS_CHARGE to a price item. One temporary order uses the drug and names
        /// the administration as its route. One stock row joins the drug dictionary (by drug spec)
        /// to the price list (by package spec and firm).
        /// </summary>
        [Fact]
        public void SearchListRules_finds_the_charge_items_of_clinic_items_drugs_and_orders()
        {
            Db.Exec("delete from CLINIC_ITEM_NAME_DICT", "delete from CLINIC_VS_CHARGE", "delete from PRICE_ITEM_NAME_DICT",
                "delete from DOC_ORDER_TEMP", "delete from DRUG_DICT", "delete from DRUG_PRICE_LIST", "delete from DRUG_STOCK",
                "insert into CLINIC_ITEM_NAME_DICT (ITEM_CLASS, ITEM_NAME, ITEM_CODE) values ('A', '阿莫西林', 'D1')",
                "insert into CLINIC_ITEM_NAME_DICT (ITEM_CLASS, ITEM_NAME, ITEM_CODE) values ('E', '静滴', 'E1')",
                "insert into CLINIC_VS_CHARGE (CLINIC_ITEM_CLASS, CLINIC_ITEM_CODE, CHARGE_ITEM_CLASS, CHARGE_ITEM_CODE, CHARGE_ITEM_SPEC, UNITS, AMOUNT) values ('A', 'D1', 'A', 'D1', '0.25g', '盒', 2)",
                "insert into CLINIC_VS_CHARGE (CLINIC_ITEM_CLASS, CLINIC_ITEM_CODE, CHARGE_ITEM_CLASS, CHARGE_ITEM_CODE, CHARGE_ITEM_SPEC, UNITS, AMOUNT) values ('E', 'E1', 'I', 'E1', null, '次', 1)",
                "insert into PRICE_ITEM_NAME_DICT (ITEM_CLASS, ITEM_NAME, ITEM_CODE, STD_INDICATOR) values ('A', '阿莫西林胶囊', 'D1', 1)",
                "insert into PRICE_ITEM_NAME_DICT (ITEM_CLASS, ITEM_NAME, ITEM_CODE, STD_INDICATOR) values ('I', '静脉输液', 'E1', 1)",
                "insert into DOC_ORDER_TEMP (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ORDER_CLASS, ORDER_TEXT, ADMINISTRATOR) values ('P1', 1, 3, 1, 'A', '阿莫西林', '静滴')",
                "insert into DRUG_DICT (DRUG_CODE, DRUG_SPEC, DRUG_INDICATOR, UNITS, DOSE_UNITS, DOSE_PER_UNIT) values ('D1', '0.25g', 1, '盒', 'g', 0.25)",
                "insert into DRUG_PRICE_LIST (DRUG_CODE, DRUG_SPEC, FIRM_ID) values ('D1', '0.25g*24', 'F1')",
                "insert into DRUG_STOCK (STORAGE, DRUG_CODE, DRUG_SPEC, FIRM_ID, PACKAGE_SPEC, BATCH_NO) values ('S1', 'D1', '0.25g', 'F1', '0.25g*24', 'B1')");
            using (ISession session = Db.Open())
            {
                // IHDEnumClinicItemClass and the other IHDEnum types are built by casting a
                // character or an integer, so the database codes such as 'A' or 1 convert straight
                // to enum values. The assertions cast them back with (char) or (int) to compare
                // against those codes.
                SearchListRules rules = Rules(new SearchListRules(new SearchListDAO(session)), new SearchListValidate());
                IHDEnumClinicItemClass eDrug = (IHDEnumClinicItemClass)'A';
                IHDClinicItemPriceList lst = null;
                // Looking up by clinic class and name alone finds only the drug's own charge item.
                // Its name, spec, units and amount come from the price dictionary and the charge
                // mapping.
                Assert.Equal(1, rules.GetClinicItemPriceList(eDrug, "阿莫西林", ref lst));
                Assert.Equal("阿莫西林胶囊|A|0.25g|D1|盒|2", string.Join("|", lst[0].strItemName, (char)lst[0].eChargeItemClass,
                    lst[0].strItemSpec, lst[0].strItemCode, lst[0].strUnits, lst[0].dAmount));
                // Each result list is reset to null before the next call. This checks that every
                // overload creates the list itself rather than needing a caller-made one.
                lst = null;
                // Adding the administration name also pulls in the charge item mapped from the
                // route, so the count rises from 1 to 2.
                Assert.Equal(2, rules.GetClinicItemPriceList(eDrug, "阿莫西林", "静滴", ref lst));
                lst = null;
                // The overload with no filter works from DOC_ORDER_TEMP. The single temporary
                // order yields two rows, one for its drug and one for its route. Taking Max over
                // the formatted strings picks one row without relying on the order the rows come
                // back in.
                Assert.Equal(2, rules.GetClinicItemPriceList(ref lst));
                Assert.Equal("P1/1/3/1 静脉输液", lst.Select(x => x.strPatientID + "/" + x.nVisitID + "/" + x.nOrderNo + "/" + x.nOrderSubNo + " " + x.strItemName).Max());
                lst = null;
                // Filtering by storage S1 reaches the stock row. The dose units and dose per unit
                // come from DRUG_DICT, the firm from the price list, and the patient and order
                // number from the temporary order.
                Assert.Equal(1, rules.GetDrugItemPriceList("S1", ref lst));
                Assert.Equal("盒 g 0.25 0.25g F1 P1 3", string.Join(" ", lst[0].strDrugUnits, lst[0].strDoseUnits, lst[0].dDosePerUnit,
                    lst[0].strDrugSpec, lst[0].strFirmId, lst[0].strPatientID, lst[0].nOrderNo));
                lst = null;
                // The same lookup keyed by a list of drug codes also fills the storage and order
                // sub-number.
                Assert.Equal(1, rules.GetDrugItemPriceList(new List<string> { "D1" }, ref lst));
                Assert.Equal("S1 1", lst[0].strStorage + " " + lst[0].nOrderSubNo);
                lst = null;
                // An empty code list returns 0 instead of throwing.
                Assert.Equal(0, rules.GetDrugItemPriceList(new List<string>(), ref lst));
                IHDMedicineCostList lstCost = null;
                // The medicine cost row takes its amount of 2 from the charge mapping and its drug
                // spec and firm from the stock row in storage S1.
                Assert.Equal(1, rules.GetMedicineCostList(eDrug, "阿莫西林", "S1", ref lstCost));
                Assert.Equal("A 2 阿莫西林胶囊 0.25g F1 盒", string.Join(" ", (char)lstCost[0].eClinicItemClass, lstCost[0].dAmount,
                    lstCost[0].strItemName, lstCost[0].strDrugSpec, lstCost[0].strFirmId, lstCost[0].strUnits));
                // An empty storage code is rejected. Assert.Throws requires the exact type, so the
                // rules must throw plain System.Exception here, not a subclass of it.
                Assert.Throws<Exception>(() => rules.GetMedicineCostList(eDrug, "阿莫西林", "", ref lstCost));
            }
        }

        /// <summary>
        /// Builds one charge line of order nOrderNo for patient P1, visit 1. The item code is
        /// derived from the item number, so item 2 gets code C2. The total amount and costs are
        /// fixed values that the read-back check compares.
        /// </summary>
        private static IHDOrderCost Cost(int nOrderNo, int nItemNo, string strName)
        {
            return new IHDOrderCost { strPatientID = "P1", nVisitID = 1, nOrderNo = nOrderNo, nOrderSubNo = 1, nItemNo = nItemNo,
                eChargeItemClass = (IHDEnumChargeItemClass)'A', strItemName = strName, strItemCode = "C" + nItemNo, strItemSpec = "10ml",
                strUnits = "支", dAmount = 2, dTotalAmount = 4, dCosts = 12.5 };
        }

        /// <summary>
        /// One charge is inserted singly and two more as a list. The charges belong to orders 3 and
        /// 4 and are then removed selectively, so only order 3 item 2 should survive.
        /// </summary>
        [Fact]
        public void ordersCostsRules_inserts_searches_and_deletes_order_costs()
        {
            Db.Exec("delete from ORDERS_COSTS");
            using (ISession session = Db.Open())
            {
                ordersCostsRules rules = Rules(new ordersCostsRules(new OrdersCostsDAO(session)), new OrdersCostsValidate());
                Assert.Equal(1, rules.InsertOrderCosts(Cost(3, 1, "葡萄糖")));
                // The list insert returns 1 for two items, so its result is not a row count.
                Assert.Equal(1, rules.InsertOrderCosts1(new IHDOrderCostList { Cost(3, 2, "氯化钠"), Cost(4, 1, "青霉素") }));
                IHDOrderCostList lst = null;
                // The query keyed by patient, visit and order 3 returns only order 3's two items.
                // The order 4 charge is left out.
                Assert.Equal(2, rules.SearchOrderCostList(new IHDOrderCostQry { strPatientID = "P1", nVisitID = 1, nOrderNo = 3 }, ref lst));
                IHDOrderCost clsRead = lst.Single(x => x.nItemNo == 2);
                Assert.Equal("氯化钠 A C2 10ml 支 2 4 12.5 1", string.Join(" ", clsRead.strItemName, (char)clsRead.eChargeItemClass,
                    clsRead.strItemCode, clsRead.strItemSpec, clsRead.strUnits, clsRead.dAmount, clsRead.dTotalAmount, clsRead.dCosts, clsRead.nOrderSubNo));
                // Deleting with an item number removes only that item, order 3 item 1.
                Assert.Equal(1, rules.DeleteOrderCost(new IHDOrderCost { strPatientID = "P1", nVisitID = 1, nOrderNo = 3, nItemNo = 1 }));
                // Deleting without an item number removes the whole order, here order 4.
                Assert.Equal(1, rules.DeleteOrderCosts(new IHDOrderCost { strPatientID = "P1", nVisitID = 1, nOrderNo = 4 }));
                // The test expects 1 even from a cost that carries only zero visit and order
                // numbers and no patient. The final read-back shows that this call leaves order 3
                // item 2 in place.
                Assert.Equal(1, rules.DeleteOrderCosts(new IHDOrderCost { nVisitID = 0, nOrderNo = 0 }));
                // An order number of 0 fails validation with plain System.Exception before
                // anything is written.
                Assert.Throws<Exception>(() => rules.InsertOrderCosts(Cost(0, 1, "x")));
            }
            // The || operator concatenates text in the SQL dialect used here. A single remaining
            // row gives exactly "3/2": order 3, item 2.
            Assert.Equal("3/2", Scalar("select ORDER_NO || '/' || ITEM_NO from ORDERS_COSTS"));
        }

        /// <summary>
        /// Inserts one prescription header with status "0", then changes the status of R1 to '1'. A
        /// header with no fields set must be rejected.
        /// </summary>
        [Fact]
        public void DoctDrugPrescMasterRules_inserts_a_prescription_and_sets_its_status()
        {
            Db.Exec("delete from DOCT_DRUG_PRESC_MASTER");
            using (ISession session = Db.Open())
            {
                DoctDrugPrescMasterRules rules = Rules(new DoctDrugPrescMasterRules(new DoctDrugPrescMasterDAO(session)), new DoctDrugPrescMasterValidate());
                Assert.Equal(1, rules.InsertInHosPresc(new IHDInHosPresc { strPrescNo = "R1", strPatientId = "P1", nVisitId = 1, dtPrescDate = Day,
                    strDispensary = "S1", nPrescType = 1, nRepetition = 2, strPrescRibedByDoct = "李医生", strExecuteStatus = "0" }));
                Assert.Equal(1, rules.UpdateInHosPrescStatus("R1", '1'));
                // A blank prescription fails with CIHDDBException, not plain Exception. Different
                // rules classes in this document use different exception types for failed
                // validation.
                Assert.Throws<CIHDDBException>(() => rules.InsertInHosPresc(new IHDInHosPresc()));
            }
            // The read-back shows that STATUS holds the updated '1'. The other columns keep the
            // inserted values, including repetition 2.
            Assert.Equal("P1 1 S1 李医生 2 1", Scalar("select PATIENT_ID||' '||VISIT_ID||' '||DISPENSARY||' '||PRESCRIBED_BY_DOCT||' '||REPETITION||' '||STATUS from DOCT_DRUG_PRESC_MASTER"));
        }

        /// <summary>
        /// Builds one detail line of prescription strPrescNo. The drug code and name are derived
        /// from the item number, so item 1 gets D1. The dosage is 0.5 and the quantity 2.
        /// </summary>
        private static IHDInHosPrescItem PrescItem(string strPrescNo, int nItemNo)
        {
            return new IHDInHosPrescItem { strPrescNo = strPrescNo, nItemNo = nItemNo, strDrugCode = "D" + nItemNo, strDrugNmae = "药" + nItemNo,
                strDrugSpec = "0.25g", strFirmId = "F1", dQuantity = 2, dDosage = 0.5, strDosageUnits = "g", strAdministration = "口服", strFrequency = "一日三次" };
        }

        [Fact]
        public void DoctDrugPrescDetailRules_inserts_items_and_deletes_those_of_prescriptions()
        {
            Db.Exec("delete from DOCT_DRUG_PRESC_DETAIL");
            using (ISession session = Db.Open())
            {
                DoctDrugPrescDetailRules rules = Rules(new DoctDrugPrescDetailRules(new DoctDrugPrescDetailDAO(session)), new DoctDrugPrescDetailValidate());
                // Three lines across two prescriptions are inserted. Here the list insert returns
                // the number of rows written.
                Assert.Equal(3, rules.InsertInHosPrescItemList(new IHDInHosPrescItemList { PrescItem("R1", 1), PrescItem("R1", 2), PrescItem("R2", 1) }));
                // Deleting by prescription number removes both lines of R1 and returns 2. Only R2
                // item 1 remains.
                Assert.Equal(2, rules.DeleteInHosPrescItem(new List<string> { "R1" }));
            }
            // The expected text also pins how the database renders the stored dosage and quantity:
            // 0.5 as "0.500" and 2 as "2.00".
            Assert.Equal("R2 1 药1 0.500 2.00 口服", Scalar("select PRESC_NO||' '||ITEM_NO||' '||DRUG_NAME||' '||DOSAGE||' '||QUANTITY||' '||ADMINISTRATION from DOCT_DRUG_PRESC_DETAIL"));
        }

        /// <summary>
        /// Seeds one header, its two detail lines and the storage row that names the dispensary.
        /// </summary>
        [Fact]
        public void IHDInHosPrescListDAO_reads_prescriptions_with_their_items()
        {
            Db.Exec("delete from DOCT_DRUG_PRESC_MASTER", "delete from DOCT_DRUG_PRESC_DETAIL", "delete from DRUG_STORAGE_DEPT",
                "insert into DOCT_DRUG_PRESC_MASTER (DISPENSARY, MEMO, ORDER_NO, PATIENT_ID, PRESC_ATTR, PRESC_DATE, PRESC_NO, PRESC_SOURCE, PRESC_TYPE, PRESCRIBED_BY_DEPT, PRESCRIBED_BY_DOCT, REPETITION, STATUS, VISIT_ID) values ('S1', null, 'O1', 'P1', null, to_date('2021-03-02', 'yyyy-mm-dd'), 'R1', 1, 1, 'D1', '李医生', 2, '0', 1)",
                "insert into DOCT_DRUG_PRESC_DETAIL (ADMINISTRATION, DOSAGE_UNITS, DOSAGE, DRUG_CODE, DRUG_NAME, DRUG_SPEC, FIRM_ID, FREQUENCY, PACKAGE_SPEC, PACKAGE_UNITS, QUANTITY, ITEM_NO, PRESC_NO) values ('口服', 'g', 0.5, 'D1', '药1', '0.25g', 'F1', '一日三次', null, '盒', 2, 1, 'R1')",
                "insert into DOCT_DRUG_PRESC_DETAIL (ADMINISTRATION, DOSAGE_UNITS, DOSAGE, DRUG_CODE, DRUG_NAME, DRUG_SPEC, FIRM_ID, FREQUENCY, PACKAGE_SPEC, PACKAGE_UNITS, QUANTITY, ITEM_NO, PRESC_NO) values ('口服', 'g', 1, 'D2', '药2', '0.5g', 'F1', '一日一次', null, '盒', 1, 2, 'R1')",
                "insert into DRUG_STORAGE_DEPT (STORAGE_CODE, STORAGE_NAME) values ('S1', '中心药房')");
            using (ISession session = Db.Open())
            {
                IHDInHosPrescList lst = new IHDInHosPrescList();
                // The DAO runs the given SQL and groups the joined rows by prescription. Two
                // detail rows of R1 become one list entry, so the call returns 1 and the entry
                // holds two items in ITEM_NO order. The list is created by the caller here.
                Assert.Equal(1, new IHDInHosPrescListDAO(session).SearchInpPresc("select m.*, d.*, s.STORAGE_NAME from DOCT_DRUG_PRESC_MASTER m, DOCT_DRUG_PRESC_DETAIL d, DRUG_STORAGE_DEPT s"
                    + " where d.PRESC_NO = m.PRESC_NO and s.STORAGE_CODE = m.DISPENSARY order by m.PRESC_NO, d.ITEM_NO", ref lst));
                // The header fields map from the master columns. The dispensary name comes from
                // the joined STORAGE_NAME column.
                Assert.Equal("R1 P1 1 2021-03-02 中心药房 李医生 2", string.Join(" ", lst[0].strPrescNo, lst[0].strPatientId, lst[0].nVisitId,
                    lst[0].dtPrescDate.Value.ToString("yyyy-MM-dd"), lst[0].strDispensaryName, lst[0].strPrescRibedByDoct, lst[0].nRepetition));
                Assert.Equal("1 药1 0.5 2|2 药2 1 1", string.Join("|", lst[0].clsListPrescItem.Select(i => i.nItemNo + " " + i.strDrugNmae + " " + i.dDosage + " " + i.dQuantity)));
            }
        }

        /// <summary>
        /// Builds one temporary detail line. The prescription number is an integer that, together
        /// with dtPrescDate, identifies the prescription. Cost 3.5 and payments 3 are fixed for the
        /// read-back check.
        /// </summary>
        private static IHDInHosPrescItemTemp TempItem(int nPrescNo, int nItemNo)
        {
            return new IHDInHosPrescItemTemp { dtPrescDate = Day, nPrescNo = nPrescNo, nItemNo = nItemNo, strDrugCode = "D" + nItemNo,
                strDrugName = "药" + nItemNo, dQuantity = 2, dCost = 3.5, dPayMents = 3 };
        }

        [Fact]
        public void DrugPrescDetailTempRules_inserts_items_and_deletes_those_of_a_prescription_by_its_date_and_number()
        {
            Db.Exec("delete from DRUG_PRESC_DETAIL_TEMP");
            using (ISession session = Db.Open())
            {
                DrugPrescDetailTempRules rules = Rules(new DrugPrescDetailTempRules(new DrugPrescDetailTempDAO(session)), new DrugPrescDetailTempValidate());
                // Items 1 and 2 of prescription 7 and item 1 of prescription 8 are inserted, all
                // with the date of Day.
                Assert.Equal(3, rules.InsertInHosPrescItemTempList(new IHDInHosPrescItemTempList { TempItem(7, 1), TempItem(7, 2), TempItem(8, 1) }));
                // The delete key is the prescription date's digits followed by the number padded
                // to four digits. Prescription 7 therefore becomes a key ending in 0007. It
                // removes both lines of prescription 7 and returns 2.
                Assert.Equal(2, rules.DeleteInHosPrescTempDetail(new List<string> { "202103020007" }));
                // A line with only a prescription number, lacking the date and other required
                // fields, is rejected with CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.InsertInHosPrescItemTempList(new IHDInHosPrescItemTempList { new IHDInHosPrescItemTemp { nPrescNo = 9 } }));
            }
            // Costs of 3.5 read back as "3.50", and the only row left belongs to prescription 8.
            Assert.Equal("8 1 药1 3.50", Scalar("select PRESC_NO||' '||ITEM_NO||' '||DRUG_NAME||' '||COSTS from DRUG_PRESC_DETAIL_TEMP"));
        }

        [Fact]
        public void DrugPrescMasterTempRules_numbers_inserts_and_deletes_a_prescription()
        {
            Db.Exec("delete from DRUG_PRESC_MASTER_TEMP");
            using (ISession session = Db.Open())
            {
                DrugPrescMasterTempRules rules = Rules(new DrugPrescMasterTempRules(new DrugPrescMasterTempDAO(session)), new DrugPrescMasterTempValidate());
                int nFirst = 0, nPrescNo = 0;
                // Each call hands out the next prescription number and returns 1. The following
                // assertion expects the second call to give exactly one more, so nothing else may
                // draw a number in between.
                Assert.Equal(1, rules.FetchNewInHosPrescID(ref nFirst));
                rules.FetchNewInHosPrescID(ref nPrescNo);
                Assert.Equal(nFirst + 1, nPrescNo);
                // Both numbers are inserted as headers on the same date, which gives two rows that
                // differ only by number.
                foreach (int n in new[] { nFirst, nPrescNo })
                    Assert.Equal(1, rules.InsertInHosPrescTemp(new IHDInHosPrescTemp { dtPrescDate = Day, nPrescNo = n, strPatientId = "P1",
                        strName = "张三", strIdentity = "一般", dCost = 10.5, nStatus = 0, strDispensaryCode = "S1" }));
                // The key joins the date digits of Day with the number padded to four places, so
                // number 12 becomes the date digits followed by 0012. Only the second header is
                // removed.
                Assert.Equal(1, rules.DeleteInHosPrescTemp(new List<string> { "20210302" + nPrescNo.ToString("0000") }));
            }
            // The single remaining row is the first header, with its costs rendered as "10.50".
            Assert.Equal("P1 张三 一般 10.50 S1", Scalar("select PATIENT_ID||' '||NAME||' '||IDENTITY||' '||COSTS||' '||DISPENSARY from DRUG_PRESC_MASTER_TEMP"));
        }

        [Fact]
        public void IHDInpPatInfoRules_finds_an_inpatient_by_patient_id_and_by_inpatient_number()
        {
            // Seeds the patient index, one visit, the inpatient row with ward, department, bed and
            // prepayment, and the department name.
            Db.Exec("delete from PAT_MASTER_INDEX", "delete from PAT_VISIT", "delete from PATS_IN_HOSPITAL", "delete from DEPT_DICT",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, INP_NO, NAME, SEX, CHARGE_TYPE) values ('P1', '1001', '张三', '男', '自费')",
                "insert into PAT_VISIT (PATIENT_ID, VISIT_ID) values ('P1', 1)",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, VISIT_ID, WARD_CODE, DEPT_CODE, BED_NO, PREPAYMENTS) values ('P1', 1, 'W1', 'D1', 5, 1000.5)",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D1', '内科')");
            using (ISession session = Db.Open())
            {
                IHDInpPatInfoRules rules = Rules(new IHDInpPatInfoRules(new IHDInpPatInfoDAO(session)), new IHDInpPatInfoValidate());
                IHDInpPatInfo clsInfo = new IHDInpPatInfo();
                // Lookup by patient id joins the index, the inpatient row and the department name.
                // INP_NO is stored as text '1001' but read into a numeric field.
                Assert.Equal(1, rules.SearchPatsInfoByPID("P1", ref clsInfo));
                Assert.Equal("P1 1001 张三 自费 1000.5 内科", string.Join(" ", clsInfo.strPatientId, clsInfo.nInpNo, clsInfo.strName,
                    clsInfo.strChargeType, clsInfo.dPrepaments, clsInfo.strDeptName));
                clsInfo = new IHDInpPatInfo();
                // Lookup by the numeric inpatient number finds the same patient, so the number
                // must match the text column.
                Assert.Equal(1, rules.SearchPatsInfoByInpNo(1001, ref clsInfo));
                Assert.Equal("P1 1001 张三 内科", string.Join(" ", clsInfo.strPatientId, clsInfo.nInpNo, clsInfo.strName, clsInfo.strDeptName));
                // An unknown inpatient number or patient id returns 0 rather than throwing. The
                // test reuses the same info object for these misses.
                Assert.Equal(0, rules.SearchPatsInfoByInpNo(1002, ref clsInfo));
                Assert.Equal(0, rules.SearchPatsInfoByPID("P2", ref clsInfo));
            }
        }

        /// <summary>
        /// Builds one line of order group strGroupOrderID with sub-number 1. The class 'A' and
        /// repeat indicator 1 are cast into their enums.
        /// </summary>
        private static IHDGroupOrderItem GroupItem(string strGroupOrderID, int nItemNo)
        {
            return new IHDGroupOrderItem { strGroupOrderID = strGroupOrderID, nItemNo = nItemNo, nItemSubNo = 1, eOrderClass = (IHDEnumOrderClass)'A',
                eRepeatIndicator = (IHDEnumOrderRepeatIndicator)1, strOrderText = "青霉素", dDosage = 0.5, strDosageUnits = "g", strFrequency = "一日两次" };
        }

        [Fact]
        public void GroupOrderItemsRules_saves_items_and_deletes_those_of_a_group()
        {
            Db.Exec("delete from GROUP_ORDER_ITEMS");
            using (ISession session = Db.Open())
            {
                GroupOrderItemsRules rules = Rules(new GroupOrderItemsRules(new GroupOrderItemsDAO(session)), new GroupOrderItemsValidate());
                // Each Save writes one line and returns 1. Group G1 gets two lines and G2 gets
                // one.
                Assert.Equal(1, rules.Save(GroupItem("G1", 1)));
                Assert.Equal(1, rules.Save(GroupItem("G1", 2)));
                Assert.Equal(1, rules.Save(GroupItem("G2", 1)));
                // Deleting group G1 returns 1 although G1 held two lines, so the value is not the
                // number of rows removed. The read-back shows that only the G2 line is left.
                Assert.Equal(1, rules.DeleteGroupOrderItem("G1"));
                // An empty group id fails validation with CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.Save(GroupItem("", 3)));
            }
            // The expected text also fixes how DOSAGE 0.5 is rendered, as "0.5000".
            Assert.Equal("G2 1 1 A 1 青霉素 0.5000 一日两次", Scalar("select GROUP_ORDER_ID||' '||ITEM_NO||' '||ITEM_SUB_NO||' '||ORDER_CLASS||' '||REPEAT_INDICATOR||' '||ORDER_TEXT||' '||DOSAGE||' '||FREQUENCY from GROUP_ORDER_ITEMS"));
        }

        [Fact]
        public void HuanyaoRecRules_saves_counts_updates_and_deletes_dressing_records()
        {
            Db.Exec("delete from HUANYAO_REC");
            using (ISession session = Db.Open())
            {
                HuanyaoRecRules rules = Rules(new HuanyaoRecRules(new HuanyaoRecDAO(session)), new HuanyaoRecValidate());
                // Saves three records for one patient and visit, one day apart, each at Day's time
                // of day.
                foreach (int nDay in new[] { 0, 1, 2 })
                    rules.Save(new IHDHuanyaoRec { strPatientId = "P1", nVisitId = 1, dtHuanyaoDate = Day.AddDays(nDay), strName = "张三", nBedNo = 5, strDFL = "纱布", nDFLAmount = 2 });
                // The range runs from midnight of Day to midnight two days later. The records on
                // day 0 and day 1, both at the same morning time, fall inside it. The day 2 record
                // is later than the end bound and falls outside.
                IHDHuanyaoRecQry qry = new IHDHuanyaoRecQry { strPatientId = "P1", nVisitId = 1, dtHuanyaoDateStart = Day.Date, dtHuanyaoDateEnd = Day.Date.AddDays(2) };
                int nCount = 0;
                // The counting overload both returns the count and writes it through the ref
                // argument, so both are 2.
                Assert.Equal(2, rules.GetHuanyaoRecCount(qry, ref nCount));
                Assert.Equal(2, nCount);
                IHDHuanyaoRecList lst = new IHDHuanyaoRecList();
                // The overload that takes a list returns the same two records with their name, bed
                // and dressing fields.
                Assert.Equal(2, rules.GetHuanyaoRecCount(qry, ref lst));
                Assert.Equal("张三 5 纱布 2", string.Join(" ", lst[0].strName, lst[0].nBedNo, lst[0].strDFL, lst[0].nDFLAmount));
                // A record without a visit id is rejected with CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.Save(new IHDHuanyaoRec { strPatientId = "P1", dtHuanyaoDate = Day }));
            }
            // A fresh session holds none of the records saved above. Update and Del here receive
            // new entity instances that carry only the composite key and the changed name.
            using (ISession session = Db.Open())
            {
                HuanyaoRecRules rules = Rules(new HuanyaoRecRules(new HuanyaoRecDAO(session)), new HuanyaoRecValidate());
                // Only Name is set besides the key, yet the final read-back expects that name on
                // the day 0 record.
                rules.Update(new ModelMapping.HuanyaoRec { Id = new ModelMapping.HuanyaoRecId { PatientId = "P1", VisitId = 1, HuanyaoDate = Day }, Name = "李四" });
                // Removes the day 1 record by its key.
                rules.Del(new ModelMapping.HuanyaoRec { Id = new ModelMapping.HuanyaoRecId { PatientId = "P1", VisitId = 1, HuanyaoDate = Day.AddDays(1) } });
                // The query has no visit id and only a start date of day 2. It removes the day 2
                // record, returns 1, and leaves the renamed day 0 record.
                Assert.Equal(1, rules.DeleteHuanyaoRec(new IHDHuanyaoRecQry { strPatientId = "P1", dtHuanyaoDateStart = Day.Date.AddDays(2) }));
            }
            Assert.Equal("李四", Scalar("select NAME from HUANYAO_REC"));
        }

        /// <summary>
        /// Builds inpatient prescription item nItemNo of prescription 7. The dispensary code is a
        /// parameter so that one item can point at a storage code that has no name row.
        /// </summary>
        private static IHDInpPresc InpPresc(int nItemNo, string strDispensary)
        {
            return new IHDInpPresc { strPatientId = "P1", nVisitId = 1, nItemNo = nItemNo, nPrescNo = 7, eChargeItemClass = (IHDEnumChargeItemClass)'A',
                strDrugCode = "D" + nItemNo, strDrugNmae = "药" + nItemNo, dAmount = 2, dCosts = 3.5, dCharges = 3.5,
                eChargeIndicator = (IHDEnumChargeIndicator)1, strDispensary = strDispensary, strMemo = "饭后" };
        }

        [Fact]
        public void InpPrescRules_saves_reads_with_the_dispensary_name_updates_and_deletes_prescriptions()
        {
            // Only storage S1 has a name row. S9 is left unnamed on purpose.
            Db.Exec("delete from INP_PRESC", "delete from DRUG_STORAGE_DEPT", "insert into DRUG_STORAGE_DEPT (STORAGE_CODE, STORAGE_NAME) values ('S1', '中心药房')");
            using (ISession session = Db.Open())
            {
                InpPrescRules rules = Rules(new InpPrescRules(new InpPrescDAO(session)), new InpPrescValidate());
                rules.Save(InpPresc(1, "S1"));
                rules.Save(InpPresc(2, "S9"));
                // Flushing writes both pending saves before GetInpPresc reads them back.
                session.Flush();
                IHDInpPrescList lst = new IHDInpPrescList();
                Assert.Equal(2, rules.GetInpPresc("P1", 1, ref lst));
                // Item 2, from dispensary S9, is still returned, with an empty dispensary name;
                // hence the double space. A missing storage row does not drop the prescription.
                Assert.Equal("1 药1 A 2 1 中心药房 饭后|2 药2 A 2 1  饭后", string.Join("|", lst.Select(x => string.Join(" ", x.nItemNo, x.strDrugNmae,
                    (char)x.eChargeItemClass, x.dAmount, (int)x.eChargeIndicator, x.strDispensaryName, x.strMemo))));
                // Item number 0 is rejected with CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.Save(InpPresc(0, "S1")));
            }
            // A new session again works from detached values. Update receives a freshly built item
            // 1 whose amount has changed from 2 to 5.
            using (ISession session = Db.Open())
            {
                InpPrescRules rules = Rules(new InpPrescRules(new InpPrescDAO(session)), new InpPrescValidate());
                IHDInpPresc clsChanged = InpPresc(1, "S1");
                clsChanged.dAmount = 5;
                rules.Update(clsChanged);
                // Deleting by patient, visit and item removes item 2 and returns 1.
                Assert.Equal(1, rules.DeleteInpPresc("P1", 1, 2));
                session.Flush();
                // After the flush, only item 1 remains, with the updated amount rendered as
                // "5.00".
                Assert.Equal("1 5.00", Scalar("select ITEM_NO||' '||AMOUNT from INP_PRESC"));
                // The entity is fetched by its composite key from this session before Del. The
                // flush then applies the delete, and the count after the session shows no rows.
                rules.Del(session.Get<ModelMapping.InpPresc>(new ModelMapping.InpPrescId { PatientId = "P1", VisitId = 1, ItemNo = 1 }));
                session.Flush();
            }
            Assert.Equal(0, Count("INP_PRESC"));
        }

        private static IHDOrderSheetImage SheetLine(int nPageNo, int nLineNo, int nOrderNo)
        {
            return new IHDOrderSheetImage { strPatientId = "P1", nVisitID = 1, eOrderSheetType = (IHDEnumOrderSheetType)1, nPageNo = nPageNo, nLineNo = nLineNo,
                nOrderNo = nOrderNo, nOrderSubNo = 1, strDescription = "行" + nPageNo + "-" + nLineNo, nStartPageNO = 1, nStartLineNO = 1 };
        }

        [Fact]
        public void OrderSheetImageRules_writes_finds_and_deletes_sheet_lines_and_reads_them_with_their_orders()
        {
            // ORDERS holds only order 3. Of the sheet lines inserted below, only the one pointing
            // at order 3 can be matched to an order.
            Db.Exec("delete from ORDERS_SHEET_IMAGE", "delete from ORDERS",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, REPEAT_INDICATOR, ORDER_CLASS, ORDER_TEXT, ORDER_STATUS, DOSAGE) values ('P1', 1, 3, 1, 1, 'A', '青霉素', '2', 0.5)");
            using (ISession session = Db.Open())
            {
                OrderSheetImageRules rules = Rules(new OrderSheetImageRules(new OrderSheetImageDAO(session)), new OrderSheetImageValidate());
                Assert.Equal(1, rules.InsertOrderSheetImage(SheetLine(1, 1, 3)));
                Assert.Equal(1, rules.InsertOrderSheetImage(SheetLine(1, 2, 4)));
                Assert.Equal(1, rules.InsertOrderSheetImage(SheetLine(2, 1, 5)));
                // A line with no sheet type, page, line or order fails with CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.InsertOrderSheetImage(new IHDOrderSheetImage { strPatientId = "P1", nVisitID = 1 }));
                IHDOrderSheetImageQry qry = new IHDOrderSheetImageQry { strPatientId = "P1", nVisitID = 1, eOrderSheetType = (IHDEnumOrderSheetType)1 };
                IHDOrderSheetImageList lst = new IHDOrderSheetImageList();
                Assert.Equal(3, rules.SearchOrderSheetImage(qry, ref lst));
                Assert.Equal("行2-1 5|行1-2 4|行1-1 3", string.Join("|", lst.Select(x => x.strDescription + " " + x.nOrderNo)));
                IHDOrderSheetImageDataList lstData = new IHDOrderSheetImageDataList();
                Assert.Equal(1, rules.SearchOrderSheetImageData(new IHDOrderSheetImageDataQry { strPatientId = "P1", nVisitID = 1,
                    eOrderSheetType = (IHDEnumOrderSheetType)1, nListPageNo = new List<int> { 1 } }, ref lstData));
                // ORDER_STATUS '2' is read into the status enum and cast back to the character
                // '2'.
                Assert.Equal("行1-1 青霉素 A 2 0.5", string.Join(" ", lstData[0].clsOrderSheetImage.strDescription, lstData[0].clsOrder.strOrderText,
                    (char)lstData[0].clsOrder.eOrderClass, (char)lstData[0].clsOrder.eOrderStatus, lstData[0].clsOrder.dDosage));
                // A delete query with a page number but no patient, visit or sheet type is
                // rejected with CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.DeleteOrdersSheetImage(new IHDOrderSheetImageQry { nPageNo = 1 }));
                qry.nPageNo = 1;
                qry.nLineNo = 1;
                Assert.Equal(2, rules.DeleteOrdersSheetImage(qry));
            }
            Assert.Equal("行1-1", Scalar("select DESCRIPTION from ORDERS_SHEET_IMAGE"));
        }

        [Fact]
        public void PatReminderRecRules_saves_merges_finds_updates_and_deletes_reminders()
        {
            Db.Exec("delete from PAT_REMINDER_REC");
            using (ISession session = Db.Open())
            {
                PatReminderRecRules rules = Rules(new PatReminderRecRules(new PatReminderRecDAO(session)), new PatReminderRecValidate());
                // The first two saves share item number 1. The second save replaces the first, so
                // the search still finds only two items, and item 1 carries the later context,
                // operator and reminder date.
                rules.Save(new IHDReminderRec { strPatientID = "P1", nVisitID = 1, nItemNo = 1, dtEnterDateTime = Day, strContext = "测体温" });
                rules.Save(new IHDReminderRec { strPatientID = "P1", nVisitID = 1, nItemNo = 1, dtEnterDateTime = Day, dtReminderDate = Day.AddDays(1), strContext = "测血压", strOperator = "王护士" });
                rules.Save(new IHDReminderRec { strPatientID = "P1", nVisitID = 1, nItemNo = 2, dtEnterDateTime = Day, strContext = "换药" });
                IHDReminderRecList lst = new IHDReminderRecList();
                Assert.Equal(2, rules.SearchReminderRec("P1", 1, ref lst));
                // The expected date text depends on how the current culture formats DateTime in
                // string.Join.
                Assert.Equal("1 测血压 王护士 2021/3/3 10:30:00", string.Join(" ", lst[0].nItemNo, lst[0].strContext, lst[0].strOperator, lst[0].dtReminderDate));
                // Load returns the mapped entity for item 2. Its changed context is visible to the
                // read-back within the same session.
                ModelMapping.PatReminderRec rec = rules.Load(new ModelMapping.PatReminderRecId { PatientId = "P1", VisitId = 1, ItemNo = 2 });
                rec.Context = "拆线";
                rules.Update(rec);
                Assert.Equal("拆线", Scalar("select CONTEXT from PAT_REMINDER_REC where ITEM_NO = 2"));
                // Removing item 2 leaves one reminder row, item 1.
                rules.Del(rec);
                Assert.Equal(1, Count("PAT_REMINDER_REC"));
                // The test expects 0 from deleting by patient and visit. The count taken after the
                // session still finds no rows.
                Assert.Equal(0, rules.DeleteReminderRec("P1", 1));
                // A null visit id is rejected with CIHDDBException before any query runs.
                Assert.Throws<CIHDDBException>(() => rules.SearchReminderRec("P1", null, ref lst));
            }
            Assert.Equal(0, Count("PAT_REMINDER_REC"));
        }

        [Fact]
        public void InHospitalOrderDAO_loads_the_orders_of_inpatients_with_their_names_and_beds()
        {
            // Seeds one patient with a bed in ward W1, the bed's label, and one order whose status
            // is '1' and whose start time is the database's current time.
            Db.Exec("delete from PAT_MASTER_INDEX", "delete from PATS_IN_HOSPITAL", "delete from BED_REC", "delete from ORDERS",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, INP_NO, NAME, SEX, CHARGE_TYPE) values ('P1', '1001', '张三', '男', '自费')",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, VISIT_ID, WARD_CODE, DEPT_CODE, BED_NO) values ('P1', 1, 'W1', 'D1', 5)",
                "insert into BED_REC (WARD_CODE, BED_NO, BED_LABEL) values ('W1', 5, '5床')",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, REPEAT_INDICATOR, ORDER_CLASS, ORDER_TEXT, ORDER_STATUS, START_DATE_TIME) values ('P1', 1, 3, 1, 1, 'A', '青霉素', '1', sysdate)");
            using (ISession session = Db.Open())
            {
                IHDInHospitalOrderList lst = new IHDInHospitalOrderList();
                // The query is HQL over mapped entities, not SQL. It selects four entities per
                // row, and the DAO copies the patient, bed and order parts into one flat item.
                Assert.Equal(1, new InHospitalOrderDAO(session).Load("select p, h, b, o from PatMasterIndex p, PatsInHospital h, BedRec b, Orders o"
                    + " where h.PatientId = p.PatientId and b.Id.WardCode = h.WardCode and b.Id.BedNo = h.BedNo and o.Id.PatientId = h.PatientId and o.Id.VisitId = h.VisitId", ref lst));
                // ORDER_STATUS '1' maps to the enum member printed as New.
                Assert.Equal("张三 男 W1 5 5床 P1 1 3 1 A 青霉素 New", string.Join(" ", lst[0].strName, lst[0].strSex, lst[0].strWardCode, lst[0].nBedNo,
                    lst[0].strBedLabel, lst[0].strPatientID, lst[0].nVisitID, lst[0].nOrderNo, (int)lst[0].eRepeatIndicator, (char)lst[0].eOrderClass, lst[0].strOrderText, lst[0].eOrderStatus));
            }
        }

        [Fact]
        public void DocOrderPatInfoDAO_reads_beds_orders_and_patients_by_column_position()
        {
            Db.Exec("delete from PAT_MASTER_INDEX", "delete from BED_REC", "delete from ORDERS",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, INP_NO, NAME, SEX, CHARGE_TYPE) values ('P1', '1001', '张三', '男', '自费')",
                "insert into BED_REC (WARD_CODE, BED_NO, BED_LABEL) values ('W1', 5, '5床')",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, REPEAT_INDICATOR, ORDER_CLASS, ORDER_TEXT, ORDER_STATUS, ORDER_TYPE_NAME) values ('P1', 1, 3, 1, 0, 'E', '换药', '1', '处置')");
            // The DAO reads its result by column position, so the select list must have exactly 62
            // columns. Every position starts as a typed null and only the positions the assertion
            // checks get a real column.
            string[] cols = Enumerable.Repeat("cast(null as char(1))", 62).ToArray();
            // Positions 3, 5 and 8 feed the bed part. For example, cols[3] becomes "b.BED_NO c3"
            // in the select list.
            cols[3] = "b.BED_NO"; cols[5] = "b.BED_LABEL"; cols[8] = "b.WARD_CODE";
            // Positions 9 to 15 and later 30, 38, 39 and 61 feed the order part.
            cols[9] = "o.ORDER_NO"; cols[10] = "o.ORDER_SUB_NO"; cols[13] = "o.REPEAT_INDICATOR"; cols[14] = "o.ORDER_CLASS"; cols[15] = "o.ORDER_TEXT";
            // Positions 45, 47, 53 and 54 feed the patient part, alongside the order's patient and
            // visit at 38 and 39.
            cols[30] = "o.ORDER_STATUS"; cols[38] = "o.PATIENT_ID"; cols[39] = "o.VISIT_ID"; cols[45] = "p.INP_NO"; cols[47] = "p.NAME";
            cols[53] = "p.PATIENT_ID"; cols[54] = "p.SEX"; cols[61] = "o.ORDER_TYPE_NAME";
            using (ISession session = Db.Open())
            {
                IHDDocOrderPatInfoList lst = new IHDDocOrderPatInfoList();
                // Each column gets an alias from its index, c0 to c61. BED_REC is not joined to
                // the other tables, which still gives one row because each table holds one row.
                Assert.Equal(1, new DocOrderPatInfoDAO(session).SearchInHospitalDoctorOrderList("select " + string.Join(", ", cols.Select((c, i) => c + " c" + i))
                    + " from BED_REC b, ORDERS o, PAT_MASTER_INDEX p where p.PATIENT_ID = o.PATIENT_ID", ref lst));
                IHDDocOrderPatInfo info = lst[0];
                // The one row is split into three parts: bed info, the doctor order and the
                // patient's basic info. Status '1' reads as New, and the repeat indicator 0 is
                // kept.
                Assert.Equal("5 5床 W1 3 1 0 E 换药 New P1 1 1001 张三 P1 男 处置", string.Join(" ", info.clsBedInfo.nBedNo, info.clsBedInfo.strBedLabel, info.clsBedInfo.strWardCode,
                    info.clsDocOrder.nOrderNo, info.clsDocOrder.nOrderSubNo, (int)info.clsDocOrder.eRepeatIndicator, (char)info.clsDocOrder.eOrderClass, info.clsDocOrder.strOrderText,
                    info.clsDocOrder.eOrderStatus, info.clsDocOrder.strPatientID, info.clsDocOrder.nVisitID, info.clsPatBasicInfo.strInpNo, info.clsPatBasicInfo.strName,
                    info.clsPatBasicInfo.strPatientID, info.clsPatBasicInfo.strSex, info.clsDocOrder.strOrderTypeName));
            }
        }

        [Fact]
        public void GroupOrderMasterDAO_keeps_ward_and_personal_order_groups()
        {
            Db.Exec("delete from GROUP_ORDER_MASTER", "delete from GROUP_ORDER_ITEMS", "delete from USER_ORDER_MASTER");
            using (ISession session = Db.Open())
            {
                // This DAO takes ready-made SQL or HQL strings for most calls, so the test builds
                // the statements itself.
                GroupOrderMasterDAO dao = new GroupOrderMasterDAO(session);
                string strID = null, strFound = null;
                // A new group id is fetched first and used as the key of the master row saved
                // next.
                Assert.Equal(1, dao.FetchNewGroupOrderID(ref strID));
                dao.Save(new ModelMapping.GroupOrderMaster { GroupOrderId = strID });
                // The save is only pending until the flush. The raw SQL update that follows needs
                // the row to exist in the table.
                session.Flush();
                // The string update sets both title and department and returns one affected row.
                Assert.Equal(1, dao.UpdateGroupOrderTitle("update GROUP_ORDER_MASTER set TITLE = '术后', DEPT_CODE = 'D1' where GROUP_ORDER_ID = '" + strID + "'"));
                Assert.Equal(1, dao.GetGroupOrderID("select GROUP_ORDER_ID from GROUP_ORDER_MASTER where TITLE = '术后'", ref strFound));
                Assert.Equal(strID, strFound);
                IHDGroupOrderList lstGroup = new IHDGroupOrderList();
                // GetGroupOrderList reads id, department and title in that column order.
                Assert.Equal(1, dao.GetGroupOrderList("select GROUP_ORDER_ID, DEPT_CODE, TITLE from GROUP_ORDER_MASTER", ref lstGroup));
                Assert.Equal(strID + " D1 术后", string.Join(" ", lstGroup[0].strGroupOrderID, lstGroup[0].strDeptCode, lstGroup[0].strTitle));
                // GetUserGroupOrderList is given id, title and department in a different column
                // order, yet yields the same department and title. So the two methods read columns
                // at different positions.
                Assert.Equal(1, dao.GetUserGroupOrderList("select GROUP_ORDER_ID, TITLE, DEPT_CODE from GROUP_ORDER_MASTER", ref lstGroup));
                Assert.Equal("D1 术后", lstGroup[0].strDeptCode + " " + lstGroup[0].strTitle);
                Assert.Equal(1, dao.InsertGroupOrderItem("insert into GROUP_ORDER_ITEMS (GROUP_ORDER_ID, ITEM_NO, ITEM_SUB_NO, ORDER_CLASS, REPEAT_INDICATOR, ORDER_TEXT) values ('" + strID + "', 1, 1, 'E', 0, '换药')"));
                IHDGroupOrderItemList lstItem = new IHDGroupOrderItemList();
                // Group items are read back with HQL. The mapped item keeps class 'E', repeat
                // indicator 0 and the order text.
                Assert.Equal(1, dao.GetGroupOrderItemList("from GroupOrderItems a where a.Id.GroupOrderId = '" + strID + "'", ref lstItem));
                Assert.Equal("1 E 0 换药", string.Join(" ", lstItem[0].nItemNo, (char)lstItem[0].eOrderClass, (int)lstItem[0].eRepeatIndicator, lstItem[0].strOrderText));
                // Deleting the master row by SQL leaves its item row in GROUP_ORDER_ITEMS. The
                // next run of this test clears that row first.
                Assert.Equal(1, dao.DeleteGroupOrder("delete from GROUP_ORDER_MASTER where GROUP_ORDER_ID = '" + strID + "'"));

                // Two personal groups, U1 and U2, are added for the same user through two
                // different insert methods.
                Assert.Equal(1, dao.InsertUserOrderMaster("insert into USER_ORDER_MASTER (GROUP_ORDER_ID, TITLE, DB_USER) values ('U1', '常用', 'DOC1')"));
                Assert.Equal(1, dao.AddUserGroupOrder("insert into USER_ORDER_MASTER (GROUP_ORDER_ID, TITLE, DB_USER) values ('U2', '其他', 'DOC1')"));
                Assert.Equal(1, dao.UpdateUserOrderTitle("update USER_ORDER_MASTER set TITLE = '术后常用' where GROUP_ORDER_ID = 'U1'"));
                Assert.Equal(1, dao.GetPersonalGroupOrderID("select GROUP_ORDER_ID from USER_ORDER_MASTER where TITLE = '其他'", ref strFound));
                Assert.Equal("U2", strFound);
                // After U2 is removed, listing by user returns only U1 with its renamed title.
                Assert.Equal(1, dao.DeleteUserGroupOrder("delete from USER_ORDER_MASTER where GROUP_ORDER_ID = 'U2'"));
                IHDUserOrderList lstUser = new IHDUserOrderList();
                Assert.Equal(1, dao.GetUserOrderList("from UserOrderMaster a where a.DbUser = 'DOC1'", ref lstUser));
                Assert.Equal("U1 术后常用 DOC1", string.Join(" ", lstUser[0].strGroupOrderID, lstUser[0].strTitle, lstUser[0].strDBUser));
                // This delete takes an HQL query string naming the rows to remove, not an SQL
                // delete statement.
                Assert.Equal(1, dao.DeleteUserOrderMaster("from UserOrderMaster a where a.GroupOrderId = 'U1'"));
            }
            // Adding the two counts checks that both master tables are empty after the session.
            Assert.Equal(0, Count("USER_ORDER_MASTER") + Count("GROUP_ORDER_MASTER"));
        }

        [Fact]
        public void OrdersDAO_saves_counts_updates_searches_and_numbers_orders()
        {
            // Seeds the patient, inpatient row and bed used by the execution-order query, and one
            // default schedule.
            Db.Exec("delete from ORDERS", "delete from PAT_MASTER_INDEX", "delete from PATS_IN_HOSPITAL", "delete from BED_REC", "delete from PERFORM_DEFAULT_SCHEDULE",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, INP_NO, NAME, SEX, CHARGE_TYPE) values ('P1', '1001', '张三', '男', '自费')",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, VISIT_ID, WARD_CODE, DEPT_CODE, BED_NO) values ('P1', 1, 'W1', 'D1', 5)",
                "insert into BED_REC (WARD_CODE, BED_NO, BED_LABEL) values ('W1', 5, '5床')",
                "insert into PERFORM_DEFAULT_SCHEDULE (SERIAL_NO, FREQ_DESC, ADMINISTRATION, DEFAULT_SCHEDULE) values (1, '一日两次', '口服', '08,16')");
            using (ISession session = Db.Open())
            {
                OrdersDAO dao = new OrdersDAO(session);
                // Two orders, 3 and 4, are saved with status "2" and EnterDateTime set to Day.
                foreach (int nOrderNo in new[] { 3, 4 })
                    dao.Save(new ModelMapping.Orders { Id = new ModelMapping.OrdersId { PatientId = "P1", VisitId = 1, OrderNo = nOrderNo, OrderSubNo = 1 },
                        RepeatIndicator = 1, OrderClass = "A", OrderText = "青霉素" + nOrderNo, OrderStatus = "2", Frequency = "一日两次", EnterDateTime = Day });
                // The criteria keys are lowercase names, including "ordersstatus". The count comes
                // back as a long, so it is compared with 2L.
                Assert.Equal(2L, dao.CountWithCriteria(new Dictionary<string, object> { { "patientid", "P1" }, { "visitid", 1 }, { "ordersstatus", "2" } }));
                // An HQL bulk update moves order 4 to status '3' and returns one affected row.
                Assert.Equal(1, dao.UpdateOrder("update Orders o set o.OrderStatus = '3' where o.Id.OrderNo = 4"));
                // The SQL count then finds the one order whose status is now '3'.
                Assert.Equal(1, dao.GetPatOrderCount("select count(*) from ORDERS where ORDER_STATUS = '3'"));
                int nMax = 0;
                // The maximum order number is returned through the ref argument. With orders 3 and
                // 4 it is 4.
                dao.GetPatMaxOrderNo("select max(ORDER_NO) from ORDERS where PATIENT_ID = 'P1'", ref nMax);
                Assert.Equal(4, nMax);
                long lSerial = 0;
                // Only the sign of the serial number is checked, because its value depends on
                // state outside this test.
                dao.FetchNewOrderSerialNo(ref lSerial);
                Assert.True(lSerial > 0);
                IHDPerfromDefautScheduleList lstSchedule = new IHDPerfromDefautScheduleList();
                // The list overload returns every default schedule row. The string overload
                // returns the DEFAULT_SCHEDULE text of the row the SQL picks.
                Assert.Equal(1, dao.GetDefautSchedule(ref lstSchedule));
                string strSchedule = null;
                dao.GetDefautSchedule("select DEFAULT_SCHEDULE from PERFORM_DEFAULT_SCHEDULE where ADMINISTRATION = '口服'", ref strSchedule);
                Assert.Equal("1 一日两次 口服 08,16", string.Join(" ", lstSchedule[0].nSerialNo, lstSchedule[0].strFreqDesc, lstSchedule[0].strAdministration, strSchedule));
                // Order 4 is removed by SQL, so only order 3 remains for the second session.
                Assert.Equal(1, dao.DeleteOrder("delete from ORDERS where ORDER_NO = 4"));
            }
            using (ISession session = Db.Open())
            {
                OrdersDAO dao = new OrdersDAO(session);
                IHDOrderList lst = new IHDOrderList();
                // HQL over Orders returns order 3. The status and class characters map back
                // through their enums.
                Assert.Equal(1, dao.SearchOrderList("from Orders o where o.Id.PatientId = 'P1'", ref lst));
                Assert.Equal("3 1 A 青霉素3 2", string.Join(" ", lst[0].nOrderNo, (int)lst[0].eRepeatIndicator, (char)lst[0].eOrderClass, lst[0].strOrderText, (char)lst[0].eOrderStatus));
                IHDExecuteOrderList lstExecute = new IHDExecuteOrderList();
                // The fourth selected value, o.EnterDateTime, fills dtBillingDateTime. The patient
                // name and bed label come from the joined entities.
                Assert.Equal(1, dao.SearchExecuteOrderList("select o, p.Name, b.BedLabel, o.EnterDateTime from Orders o, PatMasterIndex p, PatsInHospital h, BedRec b"
                    + " where p.PatientId = o.Id.PatientId and h.PatientId = o.Id.PatientId and b.Id.WardCode = h.WardCode and b.Id.BedNo = h.BedNo", ref lstExecute));
                Assert.Equal("张三 5床 青霉素3 2021/3/2 10:30:00", string.Join(" ", lstExecute[0].strName, lstExecute[0].strBedLabel, lstExecute[0].strOrderText, lstExecute[0].dtBillingDateTime));
                // Load, Update and Del run on the same order in the same session. The count after
                // the session shows that the delete was stored.
                ModelMapping.Orders order = dao.Load(new ModelMapping.OrdersId { PatientId = "P1", VisitId = 1, OrderNo = 3, OrderSubNo = 1 });
                order.Nurse = "王护士";
                dao.Update(order);
                dao.Del(order);
            }
            Assert.Equal(0, Count("ORDERS"));
        }

        [Fact]
        public void DoctorOrdersDAO_and_GroupMasterDAO_keep_doctor_orders_and_order_groups()
        {
            // Seeds DOCTOR_ORDERS-independent data for the patrol card query: patient, inpatient
            // row with diagnosis and nursing class, department name, and one order in ORDERS.
            Db.Exec("delete from DOCTOR_ORDERS", "delete from GROUP_ORDER_MASTER", "delete from ORDERS", "delete from PAT_MASTER_INDEX", "delete from PATS_IN_HOSPITAL", "delete from DEPT_DICT",
                "insert into PAT_MASTER_INDEX (PATIENT_ID, INP_NO, NAME, SEX, CHARGE_TYPE) values ('P1', '1001', '张三', '男', '自费')",
                "insert into PATS_IN_HOSPITAL (PATIENT_ID, VISIT_ID, WARD_CODE, DEPT_CODE, BED_NO, PREPAYMENTS, DIAGNOSIS, NURSING_CLASS) values ('P1', 1, 'W1', 'D1', 5, 1000, '肺炎', '1')",
                "insert into DEPT_DICT (DEPT_CODE, DEPT_NAME) values ('D1', '内科')",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, REPEAT_INDICATOR, ORDER_CLASS, ORDER_TEXT, ORDER_STATUS, FREQ_COUNTER, FREQ_INTERVAL) values ('P1', 1, 3, 1, 1, 'A', '青霉素', '2', 2, 1)");
            using (ISession session = Db.Open())
            {
                DoctorOrdersDAO dao = new DoctorOrdersDAO(session);
                // Three doctor orders, numbered 1 to 3, are saved with only their key set.
                for (int nOrderNo = 1; nOrderNo <= 3; nOrderNo++)
                    dao.Save(new ModelMapping.DoctorOrders { Id = new ModelMapping.DoctorOrdersId { PatientId = "P1", VisitId = 1, OrderNo = nOrderNo, OrderSubNo = 1 } });
                Assert.Equal(3L, dao.CountWithCriteria(new Dictionary<string, object> { { "patientid", "P1" }, { "visitid", 1 } }));
                int nCount = 0, nMax = 0;
                // Despite its name, GetHuanyaoCount runs whatever count SQL it is given. Here it
                // counts doctor orders above number 1, which gives 2, and the maximum number is 3.
                dao.GetHuanyaoCount("select count(*) from DOCTOR_ORDERS where ORDER_NO > 1", ref nCount);
                dao.GetPatMaxDocOrderNo("select max(ORDER_NO) from DOCTOR_ORDERS where PATIENT_ID = 'P1'", ref nMax);
                Assert.Equal("2 3", nCount + " " + nMax);
                long lSerial = 0;
                dao.FetchNewDocOrderSerialNo(ref lSerial);
                Assert.True(lSerial > 0);
                bool bExists = false;
                // ExistDocOrder sets the flag through ref. It is true while order 2 exists and
                // false after it is deleted, so the same variable can be reused.
                dao.ExistDocOrder("select 1 from DOCTOR_ORDERS where ORDER_NO = 2", ref bExists);
                Assert.True(bExists);
                Assert.Equal(1, dao.DeleteDoctorOrder("delete from DOCTOR_ORDERS where ORDER_NO = 2"));
                dao.ExistDocOrder("select 1 from DOCTOR_ORDERS where ORDER_NO = 2", ref bExists);
                Assert.False(bExists);
                ModelMapping.DoctorOrders order = session.Get<ModelMapping.DoctorOrders>(new ModelMapping.DoctorOrdersId { PatientId = "P1", VisitId = 1, OrderNo = 3, OrderSubNo = 1 });
                // Update returns the entity, which is passed straight to Del and removes order 3.
                dao.Del(dao.Update(order));
                // An empty criteria dictionary counts every doctor order. Only order 1 is left.
                Assert.Equal(1L, dao.CountWithCriteria(new Dictionary<string, object>()));

                IHDOrderLabelInfoList lstLabel = new IHDOrderLabelInfoList();
                // The patrol card query reads the ORDERS table, not DOCTOR_ORDERS. It joins the
                // patient name, the bed, the department name, the diagnosis and the nursing class.
                Assert.Equal(1, dao.SearchPatrolCardList("select o, p.Name, h.BedNo, d.DeptName, h.Diagnosis, h.NursingClass from Orders o, PatMasterIndex p, PatsInHospital h, DeptDict d"
                    + " where p.PatientId = o.Id.PatientId and h.PatientId = o.Id.PatientId and d.DeptCode = h.DeptCode", ref lstLabel));
                // NURSING_CLASS '1' and ORDER_STATUS '2' map through enums and are cast back to
                // characters.
                Assert.Equal("张三 5 内科 肺炎 1 1 青霉素 2", string.Join(" ", lstLabel[0].strPatientName, lstLabel[0].nBedNo, lstLabel[0].strDeptName, lstLabel[0].strDiagnosis,
                    (char)lstLabel[0].eNursingClass, (int)lstLabel[0].eOrderRepeatIndicator, lstLabel[0].strOrderText, (char)lstLabel[0].eOrderStatus));

                // GroupMasterDAO shares the open session and keys its count criteria by the
                // lowercase "grouporderid".
                GroupMasterDAO master = new GroupMasterDAO(session);
                master.Save(new ModelMapping.GroupOrderMaster { GroupOrderId = "G1" });
                Assert.Equal(1L, master.CountWithCriteria(new Dictionary<string, object> { { "grouporderid", "G1" } }));
                master.Del(session.Get<ModelMapping.GroupOrderMaster>("G1"));
                // After G1 is removed, an empty criteria dictionary counts no group masters.
                Assert.Equal(0L, master.CountWithCriteria(new Dictionary<string, object>()));
            }
        }
    }
}
