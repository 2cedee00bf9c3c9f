using System;
using System.Collections.Generic;
using System.Linq;
using DataDeal.IHDChargeInfo;
using DataDeal.IHDChargeInfo.Dao;
using DataDeal.IHDMateriaTreat;
using DataDeal.IHDRank;
using DataDeal.IHDReckoning;
using DataDeal.LANNEVELChargeInfo;
using DataDeal.LANNEVELRank;
using EMRS.DataModel;
using NHibernate;
using Xunit;

namespace DataDeal.Tests
{
    /// <summary>
    /// Issue 16: charges, reckoning, ranks and drugs.
    /// </summary>
    public class ChargeAndDrugTests
    {
        private static object Scalar(string sql)
        {
            using (ISession session = Db.Open())
                return session.CreateSQLQuery(sql).UniqueResult();
        }

        [Fact]
        public void GetChangePriceSchedule_reads_the_coefficients_of_a_charge_type()
        {
            Db.Exec("delete from CHARGE_PRICE_SCHEDULE", "insert into CHARGE_PRICE_SCHEDULE values ('公费', 1, 80, 100)");
            using (ISession session = Db.Open())
            {
                ChargePriceScheduleRules rules = new ChargePriceScheduleRules(new ChargePriceScheduleDAO(session));
                rules.SetValidate(new ChargePriceScheduleValidate());
                IHDChangePriceSchedule cls = null;
                Assert.Equal(1, rules.GetChangePriceSchedule("公费", ref cls));
                Assert.Equal(new int?[] { 1, 80, 100 }, new[] { cls.nChargeSpecialIndicator, cls.nPriceCoeffNumerator, cls.nPriceCoeffDenominator });
                Assert.Equal(0, rules.GetChangePriceSchedule("自费", ref cls));
            }
        }

        [Fact]
        public void GetChargeSpecialItem_and_GetChargeSpecialExcept_read_by_the_four_part_key()
        {
            Db.Exec("delete from CHARGE_SPECIAL_ITEM_DICT", "delete from CHARGE_SPECIAL_EXCEPT_DICT",
                "insert into CHARGE_SPECIAL_ITEM_DICT values ('医保', 'A', 'X1', '10mg', 1, 2, 100)",
                "insert into CHARGE_SPECIAL_EXCEPT_DICT values ('医保', 'C', 'L1', '/', 3, 10, null)");
            using (ISession session = Db.Open())
            {
                ChargeSpecialItemDictRules item = new ChargeSpecialItemDictRules(new ChargeSpecialItemDictDAO(session));
                item.SetValidate(new ChargeSpecialItemDictValidate());
                IHDChargeSpecialExcept clsItem = null;
                Assert.Equal(1, item.GetChargeSpecialItem("医保", IHDEnumChargeItemClass.A, "X1", "10mg", ref clsItem));
                Assert.Equal(IHDEnumChargeItemClass.A, clsItem.eChargeItemClass);
                Assert.Equal(100, clsItem.dFreeLimit);
                Assert.Equal(1, clsItem.nProportionNumerator);
                Assert.Equal(0, item.GetChargeSpecialItem("医保", IHDEnumChargeItemClass.B, "X1", "10mg", ref clsItem));

                ChargeSpecialExceptDictRules except = new ChargeSpecialExceptDictRules(new DataDeal.IHDChargeInfo.ChargeSpecialExceptDictDAO(session));
                except.SetValidate(new DataDeal.LANNEVELChargeInfo.ChargeSpecialExceptDictValidate());
                LANNEVELChargeSpecialExcept clsExcept = null;
                Assert.Equal(1, except.GetChargeSpecialExcept("医保", LANNEVELEnumChargeItemClass.C, "L1", "/", ref clsExcept));
                Assert.Equal(LANNEVELEnumChargeItemClass.C, clsExcept.eChargeItemClass);
                Assert.Equal(10, clsExcept.nProportionDenominator);
                Assert.Null(clsExcept.dFreeLimit);
                Assert.Throws<CIHDDBException>(() => except.GetChargeSpecialExcept("医保", LANNEVELEnumChargeItemClass.C, "L1", "", ref clsExcept));
            }
        }

        [Fact]
        public void GetPriceIndicator_reads_the_indicator_and_leaves_the_value_when_it_is_null()
        {
            Db.Exec("delete from CHARGE_TYPE_DICT", "insert into CHARGE_TYPE_DICT values ('公费', 1)", "insert into CHARGE_TYPE_DICT values ('自费', null)");
            using (ISession session = Db.Open())
            {
                DataDeal.IHDChargeInfo.ChargeTypeDictRules rules = new DataDeal.IHDChargeInfo.ChargeTypeDictRules(new DataDeal.IHDChargeInfo.ChargeTypeDictDAO(session));
                rules.SetValidate(new DataDeal.LANNEVELChargeInfo.ChargeTypeDictValidate());
                int n = 7;
                Assert.Equal(0, rules.GetPriceIndicator("自费", ref n));
                Assert.Equal(7, n);
                Assert.Equal(1, rules.GetPriceIndicator("公费", ref n));
                Assert.Equal(1, n);
            }
        }

        [Fact]
        public void InpChargeItemTemp_inserts_searches_and_deletes_by_subject_and_index()
        {
            Db.Exec("delete from INP_CHARGE_ITEM_TEMP");
            using (ISession session = Db.Open())
            {
                InpChargeItemTempRules rules = new InpChargeItemTempRules(new InpChargeItemTempDAO(session));
                rules.SetValidate(new InpChargeItemTempValidate());
                foreach (int i in new[] { 1, 2 })
                    Assert.Equal(1, rules.InsertInpChargeItemTemp(new IHDInpChargeItemTemp
                    {
                        lSerialNo = i, strPatientId = "P1", nVisitId = 1, strChargeType = "公费", strSubject = "手术", strIndex1 = "I" + i,
                        eChargeItemClass = IHDEnumChargeItemClass.E, strItemCode = "T" + i, strItemName = "换药", strItemSpec = "/", strUnits = "次",
                        dAmount = 2, strOrderedBy = "0101", strPerformedBy = "0102", strOperatorNo = "U1", dCosts = 30, dCharges = 24
                    }));
                IHDInpChargeItemTempList lst = null;
                Assert.Equal(2, rules.SearchInpChargeItemTemp(new IHDInpChargeItemTempQry { strSubject = "手术" }, ref lst));
                Assert.Equal(1, rules.SearchInpChargeItemTemp(new IHDInpChargeItemTempQry { strSubject = "手术", strIndex1 = "I2" }, ref lst));
                Assert.Equal("T2", lst[0].strItemCode);
                Assert.Equal(IHDEnumChargeItemClass.E, lst[0].eChargeItemClass);
                Assert.Equal(2, lst[0].dAmount);
                Assert.Equal(1, rules.DeleteInpChargeItemTemp("手术", "I1"));
            }
            Assert.Equal("T2", Scalar("select ITEM_CODE from INP_CHARGE_ITEM_TEMP"));
        }

        [Fact]
        public void GetMIQueryList_lists_the_insurance_codes_of_a_charge_type()
        {
            Db.Exec("delete from INSUR_CODE_DICT",
                "insert into INSUR_CODE_DICT values ('医保', 'Y1', '甲', '阿莫西林' || chr(26), '胶囊', '盒', '是', '0.1', 'M', 'Z', 12.5, 'AMXL', 'I')",
                "insert into INSUR_CODE_DICT values ('医保', 'Y2', '乙', '头孢', null, null, '是', '0.2', null, null, null, null, null)",
                "insert into INSUR_CODE_DICT values ('公费', 'Y3', '甲', '维生素', null, null, '否', '1', null, null, null, null, null)");
            using (ISession session = Db.Open())
            {
                InsurCodeDictRules rules = new InsurCodeDictRules(new InsurCodeDictDAO(session));
                rules.SetValidate(new InsurCodeDictValidate());
                IHDINSUR_CODE_DICTLIST lst = null;
                Assert.Equal(2, rules.GetMIQueryList("P1", 1, "医保", ref lst));
                IHDINSUR_CODE_DICT y1 = lst.Single(x => x.StrYBDM == "Y1");
                Assert.Equal("阿莫西林", y1.StrYBMC);
                Assert.Equal(12.5, y1.dYBDJ);
                Assert.Equal("0.1", y1.StrZFBL);
                Assert.Equal("医保", y1.StrChargeType);
            }
        }

        [Fact]
        public void GetPrepaymentRcptAmount_sums_the_receipts_that_are_not_voided()
        {
            Db.Exec("delete from PREPAYMENT_RCPT", "insert into PREPAYMENT_RCPT values ('R1', 'P1', 1000, '交款')",
                "insert into PREPAYMENT_RCPT values ('R2', 'P1', 500.5, '交款')", "insert into PREPAYMENT_RCPT values ('R3', 'P1', 300, '作废')");
            using (ISession session = Db.Open())
            {
                PrepaymentRcptRules rules = new PrepaymentRcptRules(new PrepaymentRcptDAO(session));
                rules.SetValidate(new PrepaymentRcptValidate());
                double d = 0;
                Assert.Equal(1, rules.GetPrepaymentRcptAmount("P1", ref d));
                Assert.Equal(1500.5, d);
                Assert.Equal(0, rules.GetPrepaymentRcptAmount("P2", ref d));
                Assert.Equal(0, d);
            }
        }
    }
}
