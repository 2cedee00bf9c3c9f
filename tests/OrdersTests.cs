using System;
using System.Collections.Generic;
using System.Linq;
using DataDeal.IHDDoctorOrderPrice;
using DataDeal.IHDInHosPrescInfo;
using DataDeal.IHDOrdersTreat;
using EMRS.DataModel;
using NHibernate;
using Xunit;

namespace DataDeal.Tests
{
    /// <summary>
    /// Orders and inpatient prescriptions (issue 12): IHDDoctorOrderPrice, IHDInHosPrescInfo and
    /// IHDOrdersTreat.
    /// </summary>
    public class OrdersTests
    {
        private static readonly DateTime Day = new DateTime(2021, 3, 2, 10, 30, 0);

        private static T Rules<T, TValidate>(T rules, TValidate validate) where T : IValidatenable<TValidate>
        {
            rules.SetValidate(validate);
            return rules;
        }

        private static object Scalar(string sql)
        {
            using (ISession session = Db.Open())
                return session.CreateSQLQuery(sql).UniqueResult();
        }

        private static int Count(string table, string where = "1=1")
        {
            return Convert.ToInt32(Scalar("select count(*) from " + table + " where " + where));
        }

        [Fact]
        public void SearchListRules_finds_the_charge_items_of_clinic_items_drugs_and_orders()
        {
            Db.Exec("delete from CLINIC_ITEM_NAME_DICT", "delete from CLINIC_VS_CHARGE", "delete from PRICE_ITEM_NAME_DICT",
                "delete from DOC_ORDER_TEMP", "delete from DRUG_DICT", "delete from DRUG_PRICE_LIST", "delete from DRUG_STOCK",
                "insert into CLINIC_ITEM_NAME_DICT values ('A', '阿莫西林', 'D1')",
                "insert into CLINIC_ITEM_NAME_DICT values ('E', '静滴', 'E1')",
                "insert into CLINIC_VS_CHARGE values ('A', 'D1', 'A', 'D1', '0.25g', '盒', 2)",
                "insert into CLINIC_VS_CHARGE values ('E', 'E1', 'I', 'E1', null, '次', 1)",
                "insert into PRICE_ITEM_NAME_DICT values ('A', '阿莫西林胶囊', 'D1', 1)",
                "insert into PRICE_ITEM_NAME_DICT values ('I', '静脉输液', 'E1', 1)",
                "insert into DOC_ORDER_TEMP values ('P1', 1, 3, 1, 'A', '阿莫西林', '静滴')",
                "insert into DRUG_DICT values ('D1', '0.25g', '盒', 'g', 0.25)",
                "insert into DRUG_PRICE_LIST values ('D1', 'F1')",
                "insert into DRUG_STOCK values ('S1', 'D1', '0.25g', 'F1')");
            using (ISession session = Db.Open())
            {
                SearchListRules rules = Rules(new SearchListRules(new SearchListDAO(session)), new SearchListValidate());
                IHDEnumClinicItemClass eDrug = (IHDEnumClinicItemClass)'A';
                IHDClinicItemPriceList lst = null;
                Assert.Equal(1, rules.GetClinicItemPriceList(eDrug, "阿莫西林", ref lst));
                Assert.Equal("阿莫西林胶囊|A|0.25g|D1|盒|2", string.Join("|", lst[0].strItemName, (char)lst[0].eChargeItemClass,
                    lst[0].strItemSpec, lst[0].strItemCode, lst[0].strUnits, lst[0].dAmount));
                lst = null;
                Assert.Equal(2, rules.GetClinicItemPriceList(eDrug, "阿莫西林", "静滴", ref lst));
                lst = null;
                Assert.Equal(2, rules.GetClinicItemPriceList(ref lst));
                Assert.Equal("P1/1/3/1 静脉输液", lst.Select(x => x.strPatientID + "/" + x.nVisitID + "/" + x.nOrderNo + "/" + x.nOrderSubNo + " " + x.strItemName).Max());
                lst = null;
                Assert.Equal(1, rules.GetDrugItemPriceList("S1", ref lst));
                Assert.Equal("盒 g 0.25 0.25g F1 P1 3", string.Join(" ", lst[0].strDrugUnits, lst[0].strDoseUnits, lst[0].dDosePerUnit,
                    lst[0].strDrugSpec, lst[0].strFirmId, lst[0].strPatientID, lst[0].nOrderNo));
                lst = null;
                Assert.Equal(1, rules.GetDrugItemPriceList(new List<string> { "D1" }, ref lst));
                Assert.Equal("S1 1", lst[0].strStorage + " " + lst[0].nOrderSubNo);
                IHDMedicineCostList lstCost = null;
                Assert.Equal(1, rules.GetMedicineCostList(eDrug, "阿莫西林", "S1", ref lstCost));
                Assert.Equal("A 2 阿莫西林胶囊 0.25g F1 盒", string.Join(" ", (char)lstCost[0].eClinicItemClass, lstCost[0].dAmount,
                    lstCost[0].strItemName, lstCost[0].strDrugSpec, lstCost[0].strFirmId, lstCost[0].strUnits));
                Assert.Throws<Exception>(() => rules.GetMedicineCostList(eDrug, "阿莫西林", "", ref lstCost));
            }
        }

        private static IHDOrderCost Cost(int nOrderNo, int nItemNo, string strName)
        {
            return new IHDOrderCost { strPatientID = "P1", nVisitID = 1, nOrderNo = nOrderNo, nOrderSubNo = 1, nItemNo = nItemNo,
                eChargeItemClass = (IHDEnumChargeItemClass)'A', strItemName = strName, strItemCode = "C" + nItemNo, strItemSpec = "10ml",
                strUnits = "支", dAmount = 2, dTotalAmount = 4, dCosts = 12.5 };
        }

        [Fact]
        public void ordersCostsRules_inserts_searches_and_deletes_order_costs()
        {
            Db.Exec("delete from ORDERS_COSTS");
            using (ISession session = Db.Open())
            {
                ordersCostsRules rules = Rules(new ordersCostsRules(new OrdersCostsDAO(session)), new OrdersCostsValidate());
                Assert.Equal(1, rules.InsertOrderCosts(Cost(3, 1, "葡萄糖")));
                Assert.Equal(1, rules.InsertOrderCosts1(new IHDOrderCostList { Cost(3, 2, "氯化钠"), Cost(4, 1, "青霉素") }));
                IHDOrderCostList lst = null;
                Assert.Equal(2, rules.SearchOrderCostList(new IHDOrderCostQry { strPatientID = "P1", nVisitID = 1, nOrderNo = 3 }, ref lst));
                IHDOrderCost clsRead = lst.Single(x => x.nItemNo == 2);
                Assert.Equal("氯化钠 A C2 10ml 支 2 4 12.5 1", string.Join(" ", clsRead.strItemName, (char)clsRead.eChargeItemClass,
                    clsRead.strItemCode, clsRead.strItemSpec, clsRead.strUnits, clsRead.dAmount, clsRead.dTotalAmount, clsRead.dCosts, clsRead.nOrderSubNo));
                Assert.Equal(1, rules.DeleteOrderCost(new IHDOrderCost { strPatientID = "P1", nVisitID = 1, nOrderNo = 3, nItemNo = 1 }));
                Assert.Equal(1, rules.DeleteOrderCosts(new IHDOrderCost { strPatientID = "P1", nVisitID = 1, nOrderNo = 4 }));
                Assert.Throws<Exception>(() => rules.InsertOrderCosts(Cost(0, 1, "x")));
            }
            Assert.Equal("3/2", Scalar("select ORDER_NO || '/' || ITEM_NO from ORDERS_COSTS"));
        }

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
                Assert.Throws<CIHDDBException>(() => rules.InsertInHosPresc(new IHDInHosPresc()));
            }
            Assert.Equal("P1 1 S1 李医生 2 1", Scalar("select PATIENT_ID||' '||VISIT_ID||' '||DISPENSARY||' '||PRESCRIBED_BY_DOCT||' '||REPETITION||' '||STATUS from DOCT_DRUG_PRESC_MASTER"));
        }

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
                Assert.Equal(3, rules.InsertInHosPrescItemList(new IHDInHosPrescItemList { PrescItem("R1", 1), PrescItem("R1", 2), PrescItem("R2", 1) }));
                Assert.Equal(2, rules.DeleteInHosPrescItem(new List<string> { "R1" }));
            }
            Assert.Equal("R2 1 药1 0.500 2.00 口服", Scalar("select PRESC_NO||' '||ITEM_NO||' '||DRUG_NAME||' '||DOSAGE||' '||QUANTITY||' '||ADMINISTRATION from DOCT_DRUG_PRESC_DETAIL"));
        }

        [Fact]
        public void IHDInHosPrescListDAO_reads_prescriptions_with_their_items()
        {
            Db.Exec("delete from DOCT_DRUG_PRESC_MASTER", "delete from DOCT_DRUG_PRESC_DETAIL", "delete from DRUG_STORAGE_DEPT",
                "insert into DOCT_DRUG_PRESC_MASTER values ('S1', null, 'O1', 'P1', null, to_date('2021-03-02', 'yyyy-mm-dd'), 'R1', 1, 1, 'D1', '李医生', 2, '0', 1)",
                "insert into DOCT_DRUG_PRESC_DETAIL values ('口服', 'g', 0.5, 'D1', '药1', '0.25g', 'F1', '一日三次', null, '盒', 2, 1, 'R1')",
                "insert into DOCT_DRUG_PRESC_DETAIL values ('口服', 'g', 1, 'D2', '药2', '0.5g', 'F1', '一日一次', null, '盒', 1, 2, 'R1')",
                "insert into DRUG_STORAGE_DEPT values ('S1', '中心药房')");
            using (ISession session = Db.Open())
            {
                IHDInHosPrescList lst = new IHDInHosPrescList();
                Assert.Equal(1, new IHDInHosPrescListDAO(session).SearchInpPresc("select m.*, d.*, s.STORAGE_NAME from DOCT_DRUG_PRESC_MASTER m, DOCT_DRUG_PRESC_DETAIL d, DRUG_STORAGE_DEPT s"
                    + " where d.PRESC_NO = m.PRESC_NO and s.STORAGE_CODE = m.DISPENSARY order by m.PRESC_NO, d.ITEM_NO", ref lst));
                Assert.Equal("R1 P1 1 2021-03-02 中心药房 李医生 2", string.Join(" ", lst[0].strPrescNo, lst[0].strPatientId, lst[0].nVisitId,
                    lst[0].dtPrescDate.Value.ToString("yyyy-MM-dd"), lst[0].strDispensaryName, lst[0].strPrescRibedByDoct, lst[0].nRepetition));
                Assert.Equal("1 药1 0.5 2|2 药2 1 1", string.Join("|", lst[0].clsListPrescItem.Select(i => i.nItemNo + " " + i.strDrugNmae + " " + i.dDosage + " " + i.dQuantity)));
            }
        }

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
                Assert.Equal(3, rules.InsertInHosPrescItemTempList(new IHDInHosPrescItemTempList { TempItem(7, 1), TempItem(7, 2), TempItem(8, 1) }));
                Assert.Equal(2, rules.DeleteInHosPrescTempDetail(new List<string> { "202103020007" }));
                Assert.Throws<CIHDDBException>(() => rules.InsertInHosPrescItemTempList(new IHDInHosPrescItemTempList { new IHDInHosPrescItemTemp { nPrescNo = 9 } }));
            }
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
                Assert.Equal(1, rules.FetchNewInHosPrescID(ref nFirst));
                rules.FetchNewInHosPrescID(ref nPrescNo);
                Assert.Equal(nFirst + 1, nPrescNo);
                foreach (int n in new[] { nFirst, nPrescNo })
                    Assert.Equal(1, rules.InsertInHosPrescTemp(new IHDInHosPrescTemp { dtPrescDate = Day, nPrescNo = n, strPatientId = "P1",
                        strName = "张三", strIdentity = "一般", dCost = 10.5, nStatus = 0, strDispensaryCode = "S1" }));
                Assert.Equal(1, rules.DeleteInHosPrescTemp(new List<string> { "20210302" + nPrescNo.ToString("0000") }));
            }
            Assert.Equal("P1 张三 一般 10.50 S1", Scalar("select PATIENT_ID||' '||NAME||' '||IDENTITY||' '||COSTS||' '||DISPENSARY from DRUG_PRESC_MASTER_TEMP"));
        }

        [Fact]
        public void IHDInpPatInfoRules_finds_an_inpatient_by_patient_id_and_by_inpatient_number()
        {
            Db.Exec("delete from PAT_MASTER_INDEX", "delete from PAT_VISIT", "delete from PATS_IN_HOSPITAL", "delete from DEPT_DICT",
                "insert into PAT_MASTER_INDEX values ('P1', '1001', '张三', '男', '自费')",
                "insert into PAT_VISIT values ('P1', 1)",
                "insert into PATS_IN_HOSPITAL values ('P1', 1, 'W1', 'D1', 5, 1000.5)",
                "insert into DEPT_DICT values ('D1', '内科')");
            using (ISession session = Db.Open())
            {
                IHDInpPatInfoRules rules = Rules(new IHDInpPatInfoRules(new IHDInpPatInfoDAO(session)), new IHDInpPatInfoValidate());
                IHDInpPatInfo clsInfo = new IHDInpPatInfo();
                Assert.Equal(1, rules.SearchPatsInfoByPID("P1", ref clsInfo));
                Assert.Equal("P1 1001 张三 自费 1000.5 内科", string.Join(" ", clsInfo.strPatientId, clsInfo.nInpNo, clsInfo.strName,
                    clsInfo.strChargeType, clsInfo.dPrepaments, clsInfo.strDeptName));
                clsInfo = new IHDInpPatInfo();
                Assert.Equal(1, rules.SearchPatsInfoByInpNo(1001, ref clsInfo));
                Assert.Equal("P1 1001 张三 内科", string.Join(" ", clsInfo.strPatientId, clsInfo.nInpNo, clsInfo.strName, clsInfo.strDeptName));
                Assert.Equal(0, rules.SearchPatsInfoByInpNo(1002, ref clsInfo));
            }
        }
    }
}
