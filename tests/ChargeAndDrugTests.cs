/*
 * Checks the charge, insurance, prepayment, drug, deliver-rank, reckoning and inpatient-bill data
 * classes against seeded tables. Each test empties and refills the tables it seeds, opens an
 * NHibernate session, and then calls one of three things: a rules object built on a DAO and given
 * a validator through SetValidate, a rules object built straight on the session, or a DAO run with
 * a query the test supplies. It checks the returned code together with what was written into the
 * ref arguments. The conventions differ by method: some return a row count, some a 1/0 found flag,
 * and several throw CIHDDBException on incomplete input. Several tests clear and refill the same
 * tables. xUnit runs the tests of one class one at a time, so these writes do not overlap.
 */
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
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    /// <summary>
    /// Charges, reckoning, ranks and drugs.
    /// </summary>
    public class ChargeAndDrugTests
    {
        /// <summary>
        /// Reads one CHARGE_PRICE_SCHEDULE row by charge type name. The result is a 1/0 found flag
        /// plus an object created into the ref argument, which starts out null.
        /// </summary>
        [Fact]
        public void GetChangePriceSchedule_reads_the_coefficients_of_a_charge_type()
        {
            // The table is emptied first, so the lookup sees only this row: indicator 1 and a
            // price coefficient of 80 over 100.
            Db.Exec("delete from CHARGE_PRICE_SCHEDULE", "insert into CHARGE_PRICE_SCHEDULE values ('公费', 1, 80, 100)");
            using (ISession session = Db.Open())
            {
                ChargePriceScheduleRules rules = new ChargePriceScheduleRules(new ChargePriceScheduleDAO(session));
                // Every rules object in this file that is built around a DAO is handed its
                // validator before its first call.
                rules.SetValidate(new ChargePriceScheduleValidate());
                IHDChangePriceSchedule cls = null;
                Assert.Equal(1, rules.GetChangePriceSchedule("公费", ref cls));
                // The three integer columns come back as nullable ints in table order: indicator,
                // numerator, denominator.
                Assert.Equal(new int?[] { 1, 80, 100 }, new[] { cls.nChargeSpecialIndicator, cls.nPriceCoeffNumerator, cls.nPriceCoeffDenominator });
                // A charge type with no row gives 0 instead of throwing. The test does not rely on
                // what cls holds afterwards.
                Assert.Equal(0, rules.GetChangePriceSchedule("自费", ref cls));
            }
        }

        /// <summary>
        /// The special item lookup matches on charge type, item class, item code and spec together.
        /// </summary>
        [Fact]
        public void GetChargeSpecialItem_reads_by_the_four_part_key()
        {
            Db.Exec("delete from CHARGE_SPECIAL_ITEM_DICT", "insert into CHARGE_SPECIAL_ITEM_DICT values ('医保', 'A', 'X1', '10mg', 1, 2, 100)");
            using (ISession session = Db.Open())
            {
                ChargeSpecialItemDictRules rules = new ChargeSpecialItemDictRules(new ChargeSpecialItemDictDAO(session));
                rules.SetValidate(new ChargeSpecialItemDictValidate());
                IHDChargeSpecialExcept cls = null;
                Assert.Equal(1, rules.GetChargeSpecialItem("医保", IHDEnumChargeItemClass.A, "X1", "10mg", ref cls));
                // The values show the column order of the inserted row: 1 and 2 are the proportion
                // numerator and denominator (a 1/2 share), and 100 is the free limit.
                Assert.Equal("A|100|1|2|X1", cls.eChargeItemClass + "|" + cls.dFreeLimit + "|" + cls.nProportionNumerator + "|" + cls.nProportionDenominator + "|" + cls.strItemCode);
                // Only the item class differs from the stored key, and that alone turns the result
                // to 0, so the class is part of the match.
                Assert.Equal(0, rules.GetChargeSpecialItem("医保", IHDEnumChargeItemClass.B, "X1", "10mg", ref cls));
            }
        }

        /// <summary>
        /// Same four-part lookup on the exception dictionary, here pairing the IHDChargeInfo DAO
        /// with the LANNEVEL validator and result types.
        /// </summary>
        [Fact]
        public void GetChargeSpecialExcept_reads_by_the_four_part_key()
        {
            Db.Exec("delete from CHARGE_SPECIAL_EXCEPT_DICT", "insert into CHARGE_SPECIAL_EXCEPT_DICT values ('医保', 'C', 'L1', '/', 3, 10, null)");
            using (ISession session = Db.Open())
            {
                ChargeSpecialExceptDictRules rules = new ChargeSpecialExceptDictRules(new DataDeal.IHDChargeInfo.ChargeSpecialExceptDictDAO(session));
                rules.SetValidate(new DataDeal.LANNEVELChargeInfo.ChargeSpecialExceptDictValidate());
                LANNEVELChargeSpecialExcept cls = null;
                Assert.Equal(1, rules.GetChargeSpecialExcept("医保", LANNEVELEnumChargeItemClass.C, "L1", "/", ref cls));
                // The null free limit leaves the last field empty in the concatenation, so
                // dFreeLimit comes back as null rather than 0.
                Assert.Equal("C|3|10|", cls.eChargeItemClass + "|" + cls.nProportionNumerator + "|" + cls.nProportionDenominator + "|" + cls.dFreeLimit);
                // A different item code with the same charge type, class and spec finds nothing
                // and gives 0.
                Assert.Equal(0, rules.GetChargeSpecialExcept("医保", LANNEVELEnumChargeItemClass.C, "L2", "/", ref cls));
                // An empty spec is not treated as a miss: the call throws CIHDDBException, unlike
                // the 0 returned for an unknown code.
                Assert.Throws<CIHDDBException>(() => rules.GetChargeSpecialExcept("医保", LANNEVELEnumChargeItemClass.C, "L1", "", ref cls));
            }
        }

        /// <summary>
        /// Two charge types are seeded, one with a null price indicator, to show how a null column
        /// is reported.
        /// </summary>
        [Fact]
        public void GetPriceIndicator_reads_the_indicator_and_leaves_the_value_when_it_is_null()
        {
            Db.Exec("delete from CHARGE_TYPE_DICT", "insert into CHARGE_TYPE_DICT (CHARGE_TYPE_NAME, CHARGE_PRICE_INDICATOR) values ('公费', 1)", "insert into CHARGE_TYPE_DICT (CHARGE_TYPE_NAME, CHARGE_PRICE_INDICATOR) values ('自费', null)");
            using (ISession session = Db.Open())
            {
                DataDeal.IHDChargeInfo.ChargeTypeDictRules rules = new DataDeal.IHDChargeInfo.ChargeTypeDictRules(new DataDeal.IHDChargeInfo.ChargeTypeDictDAO(session));
                rules.SetValidate(new DataDeal.LANNEVELChargeInfo.ChargeTypeDictValidate());
                // n starts at a marker value of 7 so the test can see whether a miss writes to it.
                int n = 7;
                // The row exists but its indicator is null. The call still returns 0 and leaves n
                // at 7, so a null indicator counts as not found.
                Assert.Equal(0, rules.GetPriceIndicator("自费", ref n));
                Assert.Equal(7, n);
                // A non-null indicator returns 1 and overwrites n with the stored value.
                Assert.Equal(1, rules.GetPriceIndicator("公费", ref n));
                Assert.Equal(1, n);
            }
        }

        /// <summary>
        /// Rows in the temp table are searched and deleted by subject plus the first index column.
        /// </summary>
        [Fact]
        public void InpChargeItemTemp_inserts_searches_and_deletes_by_subject_and_index()
        {
            Db.Exec("delete from INP_CHARGE_ITEM_TEMP");
            using (ISession session = Db.Open())
            {
                InpChargeItemTempRules rules = new InpChargeItemTempRules(new InpChargeItemTempDAO(session));
                rules.SetValidate(new InpChargeItemTempValidate());
                // The two rows share subject, patient and charge type. They differ in serial
                // number, index I1/I2 and item code T1/T2.
                foreach (int i in new[] { 1, 2 })
                    Assert.Equal(1, rules.InsertInpChargeItemTemp(new IHDInpChargeItemTemp
                    {
                        lSerialNo = i, strPatientId = "P1", nVisitId = 1, strChargeType = "公费", strSubject = "手术", strIndex1 = "I" + i,
                        eChargeItemClass = IHDEnumChargeItemClass.E, strItemCode = "T" + i, strItemName = "换药", strItemSpec = "/", strUnits = "次",
                        dAmount = 2, strOrderedBy = "0101", strPerformedBy = "0102", strOperatorNo = "U1", dCosts = 30, dCharges = 24
                    }));
                IHDInpChargeItemTempList lst = null;
                // Searching by subject alone matches both rows.
                Assert.Equal(2, rules.SearchInpChargeItemTemp(new IHDInpChargeItemTempQry { strSubject = "手术" }, ref lst));
                // Adding strIndex1 narrows the match to one row. lst[0] is then the I2 row, so the
                // second search replaced the list rather than appending to the first result.
                Assert.Equal(1, rules.SearchInpChargeItemTemp(new IHDInpChargeItemTempQry { strSubject = "手术", strIndex1 = "I2" }, ref lst));
                Assert.Equal("T2", lst[0].strItemCode);
                Assert.Equal(IHDEnumChargeItemClass.E, lst[0].eChargeItemClass);
                Assert.Equal(2, lst[0].dAmount);
                // Serial 2, costs 30 and charges 24 are read back exactly as they were inserted.
                Assert.Equal("2 30 24", string.Join(" ", lst[0].lSerialNo, lst[0].dCosts, lst[0].dCharges));
                // Deleting needs both subject and index, and this pair removes only the first row,
                // giving 1.
                Assert.Equal(1, rules.DeleteInpChargeItemTemp("手术", "I1"));
            }
            // This read runs after the session is disposed. Only item T2 remains, so the delete
            // was kept.
            Assert.Equal("T2", Scalar("select ITEM_CODE from INP_CHARGE_ITEM_TEMP"));
        }

        /// <summary>
        /// The lookup takes a patient ID and a visit number, but the dictionary rows carry neither,
        /// so the result here comes only from matching the charge type.
        /// </summary>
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
                // Two of the three rows share the requested charge type. The third row has a
                // different type and is left out.
                Assert.Equal(2, rules.GetMIQueryList("P1", 1, "医保", ref lst));
                IHDINSUR_CODE_DICT y1 = lst.Single(x => x.StrYBDM == "Y1");
                // The trailing chr(26) is expected to be gone from the returned name.
                Assert.Equal("阿莫西林", y1.StrYBMC);
                Assert.Equal(12.5, y1.dYBDJ);
                // The self-pay ratio stays the string "0.1" in this result type, whereas
                // GetInpBillZFBL further down parses the same kind of column to a double.
                Assert.Equal("0.1", y1.StrZFBL);
                Assert.Equal("医保", y1.StrChargeType);
            }
        }

        /// <summary>
        /// Receipts are summed per patient, and a receipt's status text decides whether it is
        /// counted.
        /// </summary>
        [Fact]
        public void GetPrepaymentRcptAmount_sums_the_receipts_that_are_not_voided()
        {
            // R1 (1000) and R2 (500.5) share one status. R3 (300) carries the voided status.
            Db.Exec("delete from PREPAYMENT_RCPT", "insert into PREPAYMENT_RCPT values ('R1', 'P1', 1000, '交款')",
                "insert into PREPAYMENT_RCPT values ('R2', 'P1', 500.5, '交款')", "insert into PREPAYMENT_RCPT values ('R3', 'P1', 300, '作废')");
            using (ISession session = Db.Open())
            {
                PrepaymentRcptRules rules = new PrepaymentRcptRules(new PrepaymentRcptDAO(session));
                rules.SetValidate(new PrepaymentRcptValidate());
                double d = 0;
                Assert.Equal(1, rules.GetPrepaymentRcptAmount("P1", ref d));
                // 1000 + 500.5 = 1500.5. Counting R3 as well would have given 1800.5.
                Assert.Equal(1500.5, d);
                Assert.Equal(0, rules.GetPrepaymentRcptAmount("P2", ref d));
                // A patient with no receipts returns 0 and resets d from 1500.5 to 0.
                // GetPriceIndicator, by contrast, leaves its ref value alone on a miss.
                Assert.Equal(0, d);
            }
        }
        /// <summary>
        /// DrugDictRules is built straight on the session, with no separate DAO or validator, as
        /// are the other drug rules classes below.
        /// </summary>
        [Fact]
        public void DrugDict_gives_the_specs_of_a_drug_and_its_rows_without_excluded_input_codes()
        {
            // D1 has two specs with doses 0.25 and 0.5 g. D2 has no dose columns and an input code
            // beginning with '*'.
            Db.Exec("delete from DRUG_DICT",
                "insert into DRUG_DICT (DRUG_CODE, DRUG_SPEC, DRUG_INDICATOR, DRUG_NAME, UNITS, DOSE_PER_UNIT, DOSE_UNITS, INPUT_CODE) values ('D1', '0.25g', 1, '阿莫西林', '粒', 0.25, 'g', 'AMXL')",
                "insert into DRUG_DICT (DRUG_CODE, DRUG_SPEC, DRUG_INDICATOR, DRUG_NAME, UNITS, DOSE_PER_UNIT, DOSE_UNITS, INPUT_CODE) values ('D1', '0.5g', 1, '阿莫西林', '粒', 0.5, 'g', 'AMXL')",
                "insert into DRUG_DICT (DRUG_CODE, DRUG_SPEC, DRUG_INDICATOR, DRUG_NAME, UNITS, INPUT_CODE) values ('D2', '10ml', 1, '旧药', '支', '*JY')");
            using (ISession session = Db.Open())
            {
                DrugDictRules rules = new DrugDictRules(session);
                List<string> lstDose = new List<string>();
                // GetDrugDose fills the caller's list with each spec of the code and returns how
                // many it found. The test sorts the list before comparing, so it does not depend
                // on row order.
                Assert.Equal(2, rules.GetDrugDose("D1", ref lstDose));
                Assert.Equal(new[] { "0.25g", "0.5g" }, lstDose.OrderBy(x => x));
                IHDDrugDictList lst = new IHDDrugDictList();
                // An empty query returns two of the three rows, so one row is filtered out even
                // with no criteria. D2 is the row whose input code starts with '*'.
                Assert.Equal(2, rules.GetDrugDict(new IHDDrugDictQry(), ref lst));
                // Setting code, spec, indicator and name together narrows the result to the 0.5g
                // row.
                Assert.Equal(1, rules.GetDrugDict(new IHDDrugDictQry { strDrugCode = "D1", strDrugSpec = "0.5g", nDrugIndicator = 1, strDrugName = "阿莫西林" }, ref lst));
                Assert.Equal(0.5, lst[0].dDosePerUnit);
                Assert.Equal(1, lst[0].nDrugIndicator);
                // An empty drug code throws CIHDDBException instead of returning 0.
                Assert.Throws<CIHDDBException>(() => rules.GetDrugDose("", ref lstDose));
            }
        }

        /// <summary>
        /// Writes one dispense record and then reads it back with raw SQL after the session closes.
        /// </summary>
        [Fact]
        public void InsertDrugDispenseRec_writes_the_record()
        {
            Db.Exec("delete from DRUG_DISPENSE_REC");
            using (ISession session = Db.Open())
            {
                DrugDispenseRecRules rules = new DrugDispenseRecRules(session);
                Assert.Equal(1, rules.InsertDrugDispenseRec(new IHDDrugDispenseRec
                {
                    strPatientId = "P1", nVisitID = 1, nOrderNo = 3, nOrderSubNo = 1, dtDispensaryDatetime = new DateTime(2026, 3, 1, 9, 5, 3),
                    strDrugCode = "D1", strDrugSpec = "0.25g", strDrugUnits = "粒", nDispensaryAmount = 6, dCharges = 12.5, nChargeIndicator = 1
                }));
                // A record with only a patient ID is rejected with CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.InsertDrugDispenseRec(new IHDDrugDispenseRec { strPatientId = "P1" }));
            }
            // Charges of 12.5 read back as 12.50, so the column keeps two decimals, and the
            // dispensing time keeps its seconds.
            Assert.Equal("P1|3|6|12.50|2026-03-01 09:05:03", Scalar("select PATIENT_ID || '|' || ORDER_NO || '|' || DISPENSE_AMOUNT || '|' || CHARGES || '|' || to_char(DISPENSING_DATE_TIME, 'yyyy-mm-dd hh24:mi:ss') from DRUG_DISPENSE_REC"));
        }

        /// <summary>
        /// The count and the delete report differently. The count comes back through the ref
        /// argument with 1 as the status, while the delete returns the number of rows removed.
        /// </summary>
        [Fact]
        public void DrugDispenseReq_inserts_counts_and_deletes_by_ward()
        {
            Db.Exec("delete from DRUG_DISPENSE_REQ");
            using (ISession session = Db.Open())
            {
                DrugDispenseReqRules rules = new DrugDispenseReqRules(session);
                Assert.Equal(1, rules.InsertDrugDispense("W1", new DateTime(2026, 3, 1, 9, 0, 0), "S1"));
                Assert.Equal(1, rules.InsertDrugDispense("W1", new DateTime(2026, 3, 1, 10, 0, 0), "S1"));
                Assert.Equal(1, rules.InsertDrugDispense("W2", new DateTime(2026, 3, 1, 9, 0, 0), "S1"));
                int n = 0;
                // Two requests were inserted for W1 at different times, so n is 2, and the W2 row
                // is not counted.
                Assert.Equal(1, rules.GetDrugDispenseCount("W1", ref n));
                Assert.Equal(2, n);
                // Both W1 rows go in one call, giving 2.
                Assert.Equal(2, rules.DeleteDrugDispense("W1"));
                // The status of this second count is ignored. Only n is checked, and it drops to
                // 0.
                rules.GetDrugDispenseCount("W1", ref n);
                Assert.Equal(0, n);
            }
            // The W2 request survives the ward delete.
            Assert.Equal("W2", Scalar("select WARD from DRUG_DISPENSE_REQ"));
        }

        /// <summary>
        /// The caller passes in an allocated IHDDrugInfo, which the call fills from the matching
        /// DRUG_INFO row.
        /// </summary>
        [Fact]
        public void GetDrugInfo_fills_the_drug_description()
        {
            Db.Exec("delete from DRUG_INFO", "insert into DRUG_INFO (DRUG_CODE, DRUG_NAME, DRUG_ENAME, INDICATION, CONTRAINDICATION) values ('D1', '阿莫西林', 'Amoxicillin', '感染', '过敏者禁用')");
            using (ISession session = Db.Open())
            {
                DrugInfoRules rules = new DrugInfoRules(session);
                IHDDrugInfo cls = new IHDDrugInfo();
                Assert.Equal(1, rules.GetDrugInfo("D1", ref cls));
                Assert.Equal("Amoxicillin", cls.strDrugEName);
                Assert.Equal("过敏者禁用", cls.strContraindication);
                // An unknown drug code returns 0.
                Assert.Equal(0, rules.GetDrugInfo("D9", ref cls));
            }
        }

        /// <summary>
        /// Stock rows are addressed by storage, drug code, and one string made of the spec followed
        /// by the firm ID: '0.25g' + 'F1' = "0.25gF1".
        /// </summary>
        [Fact]
        public void DrugStock_updates_the_quantity_and_searches_the_stock()
        {
            // S1 holds 100 units with supply indicator 1 and an expiry date, while S2 holds 50
            // with supply indicator 0 and no expiry date. D1 has two identical PIVA rows and two
            // price rows, of which only the 0.5g*24 row has a stop date.
            Db.Exec("delete from DRUG_STOCK", "delete from DRUG_DICT", "delete from PIVA_PASSINVOKE_DEFINITION",
                "insert into DRUG_STOCK (STORAGE, DRUG_CODE, DRUG_SPEC, FIRM_ID, PACKAGE_SPEC, BATCH_NO, UNITS, QUANTITY, SUPPLY_INDICATOR, EXPIRE_DATE) values ('S1', 'D1', '0.25g', 'F1', '0.25g*24', 'B1', '粒', 100, 1, to_date('2027-01-31', 'yyyy-mm-dd'))",
                "insert into DRUG_STOCK (STORAGE, DRUG_CODE, DRUG_SPEC, FIRM_ID, PACKAGE_SPEC, BATCH_NO, UNITS, QUANTITY, SUPPLY_INDICATOR) values ('S2', 'D1', '0.25g', 'F1', '0.25g*24', 'B1', '粒', 50, 0)",
                "insert into DRUG_DICT (DRUG_CODE, DRUG_SPEC, DRUG_INDICATOR, DOSE_PER_UNIT, DOSE_UNITS) values ('D1', '0.25g', 1, 0.25, 'g')",
                "insert into PIVA_PASSINVOKE_DEFINITION values ('D1')", "insert into PIVA_PASSINVOKE_DEFINITION values ('D1')",
                "delete from DRUG_PRICE_LIST", "delete from OFFICIAL_DRUG_CATALOG", "insert into OFFICIAL_DRUG_CATALOG (CHARGE_TYPE, DRUG_CODE, DRUG_SPEC) values ('医保', 'D1', '*')",
                "insert into DRUG_PRICE_LIST (DRUG_CODE, DRUG_SPEC, FIRM_ID, UNITS, RETAIL_PRICE, AMOUNT_PER_PACKAGE, STOP_DATE) values ('D1', '0.25g*24', 'F1', '粒', 1.5, 24, null)",
                "insert into DRUG_PRICE_LIST (DRUG_CODE, DRUG_SPEC, FIRM_ID, UNITS, RETAIL_PRICE, AMOUNT_PER_PACKAGE, STOP_DATE) values ('D1', '0.5g*24', 'F1', '粒', 2.5, 24, to_date('2026-01-01', 'yyyy-mm-dd'))",
                "insert into DRUG_PRICE_LIST (DRUG_CODE, DRUG_SPEC, FIRM_ID, UNITS, RETAIL_PRICE, AMOUNT_PER_PACKAGE, STOP_DATE) values ('D2', '10ml', 'F1', '支', 3, 10, null)");
            using (ISession session = Db.Open())
            {
                DrugStockRules rules = new DrugStockRules(session);
                // The amount is taken off the stock: 100 − 2.5 leaves 97.5, as the next search
                // shows.
                Assert.Equal(1, rules.UpdateDrugStockQuanty("D1", "0.25gF1", "S1", 2.5));
                IHDDrugStockInfoList lst = new IHDDrugStockInfoList();
                // The query sets storage, supply indicator, spec-and-firm, code and a code list
                // together. With all of them set, the S1 row is the single match.
                Assert.Equal(1, rules.SearchDrugStock(new IHDDrugStockQry { strStorage = "S1", nSupplyIndicator = 1, strDrugSpecAndFirmID = "0.25gF1", strDrugCode = "D1", strListDrugCode = new List<string> { "D1" } }, ref lst));
                Assert.Equal(97.5, lst[0].dQuantity);
                Assert.Equal(new DateTime(2027, 1, 31), lst[0].dtExpireDate);
                // Two storages are listed but only one row comes back. The S2 row differs by
                // supply indicator 0 and the missing expiry date.
                Assert.Equal(1, rules.SearchDrugStockDetail(new IHDDrugStockQry { strDrugCode = "D1", strListStorage = new List<string> { "S1", "S2" } }, ref lst));
                // The dose unit 'g' matches DRUG_DICT's row for this code and spec, since the
                // stock row has no dose columns.
                Assert.Equal("g", lst[0].strDoseUnits);
                Assert.Equal(97.5, lst[0].dQuantity);
                int n = 0;
                // The return value is not checked. n is 2 because both duplicate PIVA rows for D1
                // are counted.
                rules.GetPharmacologicalIncompatibility("D1", ref n);
                Assert.Equal(2, n);
                IHDDoctorDrugInfoList lstPrice = null;
                // The call is expected to return 0 while still filling lstPrice with one price
                // row, so here the return value is not the row count.
                Assert.Equal(0, rules.GetDrugInformationByDrugCode("D1", ref lstPrice));
                // Of the two D1 price rows, only the one without a stop date comes back. Its
                // charge type matches the catalog row whose spec is '*'.
                Assert.Equal("医保|粒|1.5|24", string.Join(",", lstPrice.Select(x => x.strChargeType + "|" + x.strUnits + "|" + x.dRetailPrice + "|" + x.nAmountPerPackage)));
                rules.GetDrugInformationByDrugCode("D2", ref lstPrice);
                // D2 has a price row but no catalog row, yet it still comes back, with a null
                // charge type.
                Assert.Null(lstPrice.Single().strChargeType);
                // A query with no criteria throws CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.SearchDrugStock(new IHDDrugStockQry(), ref lst));
            }
        }

        /// <summary>
        /// Doctors are tied to a dept through USERS: the QUERY_DOCTOR_DRUG rows hold the same name
        /// string as USER_NAME, and USER_DEPT holds the dept code.
        /// </summary>
        [Fact]
        public void SearchDoctorDrugProportion_sums_the_months_of_the_doctors_of_a_dept()
        {
            // The dept-0101 doctor has two monthly rows inside the queried range and one after it.
            // The dept-0202 doctor has one row inside the range.
            Db.Exec("delete from QUERY_DOCTOR_DRUG", "delete from USERS",
                "insert into USERS (DB_USER, USER_NAME, USER_DEPT) values ('ZS', '张三', '0101')", "insert into USERS (DB_USER, USER_NAME, USER_DEPT) values ('LS', '李四', '0202')",
                "insert into QUERY_DOCTOR_DRUG values ('张三', to_date('2026-01-01', 'yyyy-mm-dd'), 100, 300, 120, 400)",
                "insert into QUERY_DOCTOR_DRUG values ('张三', to_date('2026-02-01', 'yyyy-mm-dd'), 50, 100, 60, 150)",
                "insert into QUERY_DOCTOR_DRUG values ('张三', to_date('2026-05-01', 'yyyy-mm-dd'), 9, 9, 9, 9)",
                "insert into QUERY_DOCTOR_DRUG values ('李四', to_date('2026-01-01', 'yyyy-mm-dd'), 1, 1, 1, 1)");
            using (ISession session = Db.Open())
            {
                IHDDoctorDrugProportionListRules rules = new IHDDoctorDrugProportionListRules(session);
                IHDDoctorDrugProportionList lst = new IHDDoctorDrugProportionList();
                IHDDoctorDrugProportionQry qry = new IHDDoctorDrugProportionQry { strDeptCode = "0101", dtFrom = new DateTime(2026, 1, 1), dtTo = new DateTime(2026, 3, 31) };
                // Only one doctor belongs to dept 0101, giving 1.
                Assert.Equal(1, rules.SearchDoctorDrugProportion(qry, ref lst));
                IHDDoctorDrugProportion cls = lst[0];
                Assert.Equal("张三", cls.strDoctorName);
                // Summing the two in-range rows per column gives 150, 400, 180 and 550. The first
                // two are returned as they are. The 30 is not a column sum but equals 180 − 150,
                // and the last 150 equals 550 − 400.
                Assert.Equal(new double?[] { 150, 400, 30, 150 }, new[] { cls.dDrugCharges, cls.dCharges, cls.dDrugCosts, cls.dCosts });
            }
        }

        /// <summary>
        /// Two overloads share a name. One takes a storage and lists entries in lst. The other
        /// takes a spec-and-firm string and returns units through ref arguments.
        /// </summary>
        [Fact]
        public void GetDrugDictByDrugCodeAndFirmID_gives_the_dose_units_by_storage_and_by_spec_and_firm()
        {
            Db.Exec("delete from DRUG_STOCK", "delete from DRUG_DICT", "delete from DRUG_PRICE_LIST",
                "insert into DRUG_DICT (DRUG_CODE, DRUG_SPEC, DRUG_INDICATOR, UNITS, DOSE_PER_UNIT, DOSE_UNITS) values ('D1', '0.25g', 1, '粒', 0.25, 'g')",
                "insert into DRUG_PRICE_LIST (DRUG_CODE, DRUG_SPEC, FIRM_ID) values ('D1', '0.25g*24', 'F1')",
                "insert into DRUG_STOCK (STORAGE, DRUG_CODE, DRUG_SPEC, FIRM_ID, PACKAGE_SPEC, BATCH_NO) values ('S1', 'D1', '0.25g', 'F1', '0.25g*24', 'B1')");
            using (ISession session = Db.Open())
            {
                IHDDosageInfoListRules rules = new IHDDosageInfoListRules(session);
                IHDDosageInfoList lst = new IHDDosageInfoList();
                Assert.Equal(1, rules.GetDrugDictByDrugCodeAndFirmID("D1", "S1", ref lst));
                // The spec-and-firm string joins the stock row's spec '0.25g' with its firm 'F1'.
                Assert.Equal("0.25gF1", lst[0].strChargeItemSpec);
                // The dose per unit, 0.25, is the value of DRUG_DICT's DOSE_PER_UNIT for this code
                // and spec.
                Assert.Equal(0.25, lst[0].dDosePerUnits);
                string strUnits = null, strDoseUnits = null;
                double? d = null;
                Assert.Equal(1, rules.GetDrugDictByDrugCodeAndFirmID("D1", "0.25gF1", ref strUnits, ref strDoseUnits, ref d));
                // Units, dose units and dose per unit come back for the matching spec-and-firm
                // string.
                Assert.Equal("粒|g|0.25", strUnits + "|" + strDoseUnits + "|" + d);
                // D1 has no 0.5g spec, so the result is 0.
                Assert.Equal(0, rules.GetDrugDictByDrugCodeAndFirmID("D1", "0.5gF1", ref strUnits, ref strDoseUnits, ref d));
            }
        }

        /// <summary>
        /// One order and two dispense records on consecutive days, with amounts 6 and 4, both
        /// ordered by dept 0101.
        /// </summary>
        [Fact]
        public void SearchDrugDispenseList_lists_the_dispensed_drugs_by_dept_and_by_patient()
        {
            Db.Exec("delete from DRUG_DISPENSE_REC", "delete from DRUG_DICT", "delete from ORDERS", "delete from PAT_MASTER_INDEX",
                "insert into DRUG_DICT (DRUG_CODE, DRUG_SPEC, DRUG_INDICATOR, DRUG_NAME, UNITS) values ('D1', '0.25g', 1, '阿莫西林', '粒')",
                "insert into ORDERS (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, REPEAT_INDICATOR) values ('P1', 1, 3, 1, 0)", "insert into PAT_MASTER_INDEX (PATIENT_ID, NAME) values ('P1', '王五')",
                "insert into DRUG_DISPENSE_REC (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, DISPENSING_DATE_TIME, DRUG_CODE, DRUG_SPEC, DRUG_UNITS, DISPENSE_AMOUNT, ORDERED_BY) values ('P1', 1, 3, 1, to_date('2026-03-01 09:00:00', 'yyyy-mm-dd hh24:mi:ss'), 'D1', '0.25g', '粒', 6, '0101')",
                "insert into DRUG_DISPENSE_REC (PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, DISPENSING_DATE_TIME, DRUG_CODE, DRUG_SPEC, DRUG_UNITS, DISPENSE_AMOUNT, ORDERED_BY) values ('P1', 1, 3, 1, to_date('2026-03-02 09:00:00', 'yyyy-mm-dd hh24:mi:ss'), 'D1', '0.25g', '粒', 4, '0101')");
            using (ISession session = Db.Open())
            {
                IHDDrugDispenseListRules rules = new IHDDrugDispenseListRules(session);
                IHDDrugDispenseList lst = new IHDDrugDispenseList();
                // The end date has no time part.
                IHDDrugDispenseQuery qry = new IHDDrugDispenseQuery { strOrderByDeptCode = "0101", strDrugName = "阿莫西林", dtStartDate = new DateTime(2026, 3, 1), dtEndDate = new DateTime(2026, 3, 2) };
                // Only the first record is returned. The second, at 09:00 on the end day, lies
                // after the end date value, so the range does not cover the whole last day.
                Assert.Equal(1, rules.SearchDrugDispenseListByDept(qry, ref lst));
                Assert.Equal("王五", lst[0].strPatientName);
                // REPEAT_INDICATOR 0 on the order maps to Temporary, and the patient name comes
                // from PAT_MASTER_INDEX.
                Assert.Equal(IHDEnumOrderRepeatIndicator.Temporary, lst[0].eRepeatIndicator);
                Assert.Equal(6, lst[0].nDispensaryAmount);
                // By patient ID with no dates set, both records are returned.
                Assert.Equal(2, rules.SearchDrugDispenseListByPID(new IHDDrugDispenseQuery { strPatientID = "P1" }, ref lst));
                Assert.Equal("阿莫西林", lst[0].strDrugName);
                // A query with no patient ID throws CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.SearchDrugDispenseListByPID(new IHDDrugDispenseQuery(), ref lst));
            }
        }
        /// <summary>
        /// Insert works as an upsert on SERIAL_NO: a second insert with the same serial number
        /// replaces the row and still returns 1.
        /// </summary>
        [Fact]
        public void DeliverRankMaster_inserts_or_overwrites_and_deletes_by_serial_no()
        {
            Db.Exec("delete from DELIVER_RANK_MASTER");
            using (ISession session = Db.Open())
            {
                DeliverRankMasterRules rules = new DeliverRankMasterRules(new DeliverRankMasterDAO(session));
                rules.SetValidate(new DeliverRankMasterValidate());
                IHDDeliverRankMaster cls = new IHDDeliverRankMaster { lSerialNo = 7, dtDeliverDate = new DateTime(2026, 3, 1), strRankCode = "1", strWardCode = "W1", strTotalNum = "30", nSeriousCondNum = 2, strSpecialAccount1 = "无" };
                Assert.Equal(1, rules.InsertDeliverRankMaster(cls));
                cls.strTotalNum = "31";
                Assert.Equal(1, rules.InsertDeliverRankMaster(cls));
                // The stored total is the second insert's "31". SPCIAL_ACCOUNT1 is the column that
                // strSpecialAccount1 is written to.
                Assert.Equal("31|2|无", Scalar("select TOTAL_NUM || '|' || SERIOUS_COND_NUM || '|' || SPCIAL_ACCOUNT1 from DELIVER_RANK_MASTER where SERIAL_NO = 7"));
                // Deleting an absent serial number returns 0.
                Assert.Equal(0, rules.DeleteDeliverRankMaster(8));
                Assert.Equal(1, rules.DeleteDeliverRankMaster(7));
                // A master with only a serial number is rejected with CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.InsertDeliverRankMaster(new IHDDeliverRankMaster { lSerialNo = 8 }));
            }
            // The count is 0 after the session, so the rejected insert wrote nothing.
            Assert.Equal(0L, Scalar("select count(*) from DELIVER_RANK_MASTER"));
        }

        /// <summary>
        /// A row for master 8 is seeded first, to show that deleting master 7's items leaves other
        /// masters alone.
        /// </summary>
        [Fact]
        public void DeliverRankItems_inserts_and_deletes_the_items_of_a_master()
        {
            Db.Exec("delete from DELIVER_RANK_ITEMS", "insert into DELIVER_RANK_ITEMS (RELATED_SERIAL_NO, ITEM_NO, ITEM_SUB_NO) values (8, 1, 1)");
            using (ISession session = Db.Open())
            {
                DeliverRankItemsRules rules = new DeliverRankItemsRules(new DeliverRankItemsDAO(session));
                rules.SetValidate(new DeliverRankItemsValidate());
                // Items 1 and 2 of master 7 get bed numbers 11 and 12.
                foreach (int i in new[] { 1, 2 })
                    Assert.Equal(1, rules.InsertDeliverRankItems(new LANNEVELDeliverRankItems { lRelatedSerialNo = 7, nItemNo = i, nItemSubNo = 1, strPatientID = "P" + i, nBedNo = 10 + i, dTemperatureValue = 36.5, strDiagnosis = "肺炎" }));
                // Item 2's bed is 10 + 2 = 12, and strDiagnosis is written to the DIAGNOSE column.
                Assert.Equal("P2|12|36.5|肺炎", Scalar("select PATIENT_ID || '|' || BED_NO || '|' || TEMPERATURE_VALUE || '|' || DIAGNOSE from DELIVER_RANK_ITEMS where RELATED_SERIAL_NO = 7 and ITEM_NO = 2"));
                // Two rows go but the result is 1, so this delete returns a found flag rather than
                // a count. Once no rows remain, it gives 0.
                Assert.Equal(1, rules.DeleteDeliverRankItems(7));
                Assert.Equal(0, rules.DeleteDeliverRankItems(7));
            }
            // Only master 8's item is left.
            Assert.Equal(1L, Scalar("select count(*) from DELIVER_RANK_ITEMS"));
        }

        /// <summary>
        /// Master 1 has items P1 and P2, and master 2 has item P3, so the join yields three rows.
        /// </summary>
        [Fact]
        public void IHDRankDAO_groups_the_rows_into_books_and_fetches_an_id()
        {
            Db.Exec("delete from DELIVER_RANK_MASTER", "delete from DELIVER_RANK_ITEMS",
                "insert into DELIVER_RANK_MASTER (SERIAL_NO, WARD_CODE, RANK_CODE, TOTAL_NUM, SPCIAL_ACCOUNT6) values (1, 'W1', '1', '30', 'S6')",
                "insert into DELIVER_RANK_MASTER (SERIAL_NO, WARD_CODE, RANK_CODE) values (2, 'W1', '2')",
                "insert into DELIVER_RANK_ITEMS (RELATED_SERIAL_NO, ITEM_NO, ITEM_SUB_NO, PATIENT_ID, BED_NO) values (1, 1, 1, 'P1', 11)",
                "insert into DELIVER_RANK_ITEMS (RELATED_SERIAL_NO, ITEM_NO, ITEM_SUB_NO, PATIENT_ID, BED_NO) values (1, 2, 1, 'P2', 12)",
                "insert into DELIVER_RANK_ITEMS (RELATED_SERIAL_NO, ITEM_NO, ITEM_SUB_NO, PATIENT_ID, BED_NO) values (2, 1, 1, 'P3', 13)");
            // The column order matters: the literal in the 40th position is expected to come back
            // as the master's rank description. The order by keeps each master's rows together.
            string sql = "select m.ADMISSION_NUM, m.CHARGE_NURSE, m.CRITICAL_COND_NUM, m.DELIVER_DATE, m.DIED_NUM, m.DISCHARGE_NUM, m.FIRST_DELIVER_TIME, m.FIRST_LEVEL_NURS_NUM, m.FIRST_NURSE, m.OPERATION_NUM, "
                + "m.RANK_CODE, m.SECOND_DELIVER_TIME, m.SECOND_LEVEL_NURS_NUM, m.SECOND_NURSE, m.SERIAL_NO, m.SERIOUS_COND_NUM, m.SIGN_INDICATOR, m.THIRD_DELIVER_TIME, m.THIRD_NURSE, m.TOTAL_NUM, "
                + "m.TRANSFERD_FROM_NUM, m.TRANSFERD_TO_NUM, m.WARD_CODE, i.BED_LABEL, i.BED_NO, i.BREATH, i.CONTENT, i.DELIVER_RANK_CODE, i.DIAGNOSE, i.ITEM_NO, i.ITEM_SUB_NO, i.NAME, i.PATIENT_ID, "
                + "i.PULSE, i.RELATED_SERIAL_NO, i.TEMPERATURE_TYPE, i.TEMPERATURE_VALUE, i.VISIT_ID, i.VITAL_TIME, '班次', i.DELIVER_RANK_NAME, m.CHILDBIRTH_NUM, m.ORDER_OPERATION_NUM, m.SPECIAL_NURSE_NUM, "
                + "m.MILITARY_NUM, m.NOW_TOTAL_NUM, m.SPCIAL_ACCOUNT1, m.SPCIAL_ACCOUNT2, m.SPCIAL_ACCOUNT3, m.SPCIAL_ACCOUNT4, m.SPCIAL_ACCOUNT5, m.SPCIAL_ACCOUNT6 "
                + "from DELIVER_RANK_MASTER m, DELIVER_RANK_ITEMS i where i.RELATED_SERIAL_NO = m.SERIAL_NO order by m.SERIAL_NO, i.ITEM_NO";
            using (ISession session = Db.Open())
            {
                IHDRankDAO dao = new IHDRankDAO(session);
                // The list gets one empty entry beforehand, to show that results are appended
                // after what the caller passes in.
                IHDDeliverRankList lst = new IHDDeliverRankList { new IHDDeliverRank() };
                // The return is the number of joined rows, 3, not the number of masters, 2.
                Assert.Equal(3, dao.GetDeliverRankInfo(sql, ref lst));
                // The preset entry stays first and has no items.
                Assert.Empty(lst[0].clsListDeliverRankItem);
                Assert.Equal(new[] { "P1", "P2" }, lst[1].clsListDeliverRankItem.Select(x => x.strPatientID));
                // The master part of the second entry holds TOTAL_NUM, SPCIAL_ACCOUNT6, the
                // literal description and serial number 1.
                Assert.Equal("30|S6|班次|1", lst[1].clsDeliverRankMaster.strTotalNum + "|" + lst[1].clsDeliverRankMaster.strSpecialAccount6 + "|" + lst[1].clsDeliverRankMaster.strRankDiscription + "|" + lst[1].clsDeliverRankMaster.lSerialNo);
                Assert.Equal(13, lst[2].clsListDeliverRankItem.Single().nBedNo);
                // The DAO returns the query's single value: max(SERIAL_NO) + 1 over serials 1 and
                // 2 gives 3.
                Assert.Equal(3, dao.FetchNewDeliverRankID("select max(SERIAL_NO) + 1 from DELIVER_RANK_MASTER"));
            }
        }

        /// <summary>
        /// G1 and G2 are in the same dept and differ in their last column. Only G1 has staff rows,
        /// E1 and E3.
        /// </summary>
        [Fact]
        public void Reckoning_lists_groups_and_members_and_logs_a_transfer()
        {
            Db.Exec("delete from RECKONING_GROUP_DICT", "delete from RECKONING_GROUP_OF_STAFF", "delete from DOCTOR_TRANSFER_LOG",
                "insert into RECKONING_GROUP_DICT values ('G1', '一组', 'YZ', 'E1', '张三', '0101', 1)",
                "insert into RECKONING_GROUP_DICT values ('G2', '二组', 'EZ', 'E2', '李四', '0101', 0)",
                "insert into RECKONING_GROUP_OF_STAFF values ('G1', 'E1', '张三')", "insert into RECKONING_GROUP_OF_STAFF values ('G1', 'E3', '王五')");
            using (ISession session = Db.Open())
            {
                ReckoningRules rules = new ReckoningRules(new ReckoningDAO(session));
                rules.SetValidate(new ReckoningValidate());
                List<IHDDict> lst = null;
                // Both groups come back whatever their last column holds. Each entry maps group
                // code, name and input code.
                Assert.Equal(2, rules.GetReckoningGroupDoctor(ref lst));
                Assert.Equal("G1|一组|YZ", string.Join("|", lst.Where(x => x.strItemCode == "G1").Select(x => x.strItemCode + "|" + x.strItemName + "|" + x.strInputCode)));
                // E1 and E3 are G1's members, each returned as code and name.
                Assert.Equal(2, rules.GetReckoningMemberDoctor("G1", ref lst));
                Assert.Equal("E1|张三", lst.Where(x => x.strItemName == "张三").Select(x => x.strItemCode + "|" + x.strItemName).Single());
                IHDRecockoningUser user = null;
                // The group is found from the member's code and name together, and the call
                // returns its code, name, director and dept.
                Assert.Equal(1, rules.SearchReckoningGroup("E1", "张三", ref user));
                Assert.Equal("G1|一组|张三|0101", user.strGroupCode + "|" + user.strGroupName + "|" + user.strGroupDirector + "|" + user.strDeptCode);
                // The same name with an unknown code gives 0.
                Assert.Equal(0, rules.SearchReckoningGroup("E9", "张三", ref user));
                // Two logs are written for the same patient and visit, first to G1 and then to G2.
                Assert.Equal(1, rules.SaveRockoningLog("P1", 1, "U1", "W1", "G1", "E1", "张三"));
                Assert.Equal(1, rules.SaveRockoningLog("P1", 1, "U1", "W1", "G2", "E2", "李四"));
                // Visit 0 is rejected with CIHDDBException.
                Assert.Throws<CIHDDBException>(() => rules.SaveRockoningLog("P1", 0, "U1", "W1", "G2", "E2", "李四"));
            }
            // After both saves, the G1 log has a transfer time and the G2 log does not. Only two
            // logs exist, so the rejected save wrote nothing.
            Assert.Equal("G1|1,G2|0", Scalar("select group_concat(GROUP_CODE || '|' || nvl2(TRANSFER_DATE_TIME, 1, 0) order by GROUP_CODE) from DOCTOR_TRANSFER_LOG"));
        }
        /// <summary>
        /// Seeds two bills for one patient and visit, ordered by 0101 under receipt R1. Item 1 is
        /// class E with costs 40 and charges 32, performed by 0102. Item 2 is class A with costs
        /// and charges of 12, performed by 0103. Both DAO tests below call this first, so neither
        /// relies on the other's edits.
        /// </summary>
        private static void FillBill()
        {
            Db.Exec("delete from INP_BILL_DETAIL",
                "insert into INP_BILL_DETAIL values ('P1', 1, 1, 'E', 'T1', '换药', '/', '次', 2, 40, 32, to_date('2026-03-01 08:00:00', 'yyyy-mm-dd hh24:mi:ss'), '0101', '0102', 'U1', 'R1')",
                "insert into INP_BILL_DETAIL values ('P1', 1, 2, 'A', 'D1', '阿莫西林', '0.25g', '粒', 6, 12, 12, to_date('2026-03-02 08:00:00', 'yyyy-mm-dd hh24:mi:ss'), '0101', '0103', 'U1', 'R1')");
        }

        /// <summary>
        /// Some calls take SQL over table names and others HQL over mapped entity names such as
        /// InpBillDetail. Each fills its result type from the selected columns in the order given.
        /// </summary>
        [Fact]
        public void IHDChargeInfoDAO_prices_by_procedure_and_reads_the_charge_queries()
        {
            FillBill();
            Db.Exec("delete from CUR_PRICES", "delete from CHARGE_TYPE_DICT", "delete from CHARGE_PRICE_SCHEDULE", "delete from PREPAYMENT_RCPT",
                "delete from TEMPLATE_BILL_MASTER", "delete from TEMPLATE_BILL_ITEMS", "delete from INSUR_CODE_DICT",
                "insert into CUR_PRICES values ('E', 'T1', '/', '次', 20, 16, 40)", "insert into CHARGE_TYPE_DICT (CHARGE_TYPE_NAME, CHARGE_PRICE_INDICATOR) values ('优惠', 1)",
                "insert into CHARGE_PRICE_SCHEDULE values ('优惠', 0, 50, 100)", "insert into PREPAYMENT_RCPT values ('R1', 'P1', 30, '交款')",
                "insert into TEMPLATE_BILL_MASTER values ('B1', '换药模板', '0101')", "insert into TEMPLATE_BILL_MASTER values ('B2', '输液模板', '0101')",
                "insert into TEMPLATE_BILL_ITEMS values ('B1', 1, 'E', 'T1', '换药', '/', '次', 1, '0102')",
                "insert into TEMPLATE_BILL_ITEMS values ('B1', 2, 'I', 'M1', '纱布', '/', '块', 4, '0102')",
                "insert into TEMPLATE_BILL_ITEMS values ('B2', 1, 'E', 'T2', '输液', '/', '次', 1, '0102')",
                "insert into INSUR_CODE_DICT (CHARGE_TYPE, YBDM, ZFBL, SFYB) values ('医保', 'Y1', '0.1', '是')");
            using (ISession session = Db.Open())
            {
                IHDChargeInfoDAO dao = new IHDChargeInfoDAO(session);
                double dCosts = 0, dCharges = 0;
                int nSuccess = 0;
                // T1's prices are 20, 16 and 40, and this charge type has price indicator 1 and
                // schedule 50/100. Costs come out as 16, the prefer price, and charges as 16 × 50
                // / 100 = 8, with nSuccess 1.
                dao.CalcChargePrice("优惠", IHDEnumChargeItemClass.E, "T1", "/", "次", ref dCosts, ref dCharges, ref nSuccess);
                Assert.Equal("16|8|1", dCosts + "|" + dCharges + "|" + nSuccess);
                double? dPrepay = null, dTotal = null, dSelf = null;
                int? nFlag = null;
                // Bill charges are 32 + 12 = 44 and the prepayment is 30. So dPrepay is 30 − 44 =
                // −14, dTotal and dSelf are 44, and nFlag is 0.
                dao.GetPostageDue("P1", 1, "优惠", ref dPrepay, ref dTotal, ref dSelf, ref nFlag);
                Assert.Equal("-14|44|44|0", dPrepay + "|" + dTotal + "|" + dSelf + "|" + nFlag);
                // The query's single value is the highest item number, 2.
                Assert.Equal(2, dao.FetchSeriesNo("select max(ITEM_NO) from INP_BILL_DETAIL"));

                // This select list is shared by the next two calls; only the first appends a
                // costs-minus-charges column.
                string cols = "select ITEM_CLASS, ITEM_NAME, ITEM_SPEC, UNITS, ITEM_CLASS, ORDERED_BY, PERFORMED_BY, AMOUNT, CHARGES, COSTS";
                IHDPatChargeInfoForCalculateList lstCalc = new IHDPatChargeInfoForCalculateList();
                // The extra column is costs minus charges, so item 1 gives 40 − 32 = 8 in
                // dFCCharges_Perform, and PERFORMED_BY fills strDeptName_Perform.
                Assert.Equal(2, dao.GetCalculateList(cols + ", COSTS - CHARGES from INP_BILL_DETAIL order by ITEM_NO", ref lstCalc));
                Assert.Equal("0102|8", lstCalc[0].strDeptName_Perform + "|" + lstCalc[0].dFCCharges_Perform);
                // Without that column, item 2 reports its performer 0103 as strFCType and 12 as
                // dFCCharges.
                Assert.Equal(2, dao.GetPatChargeInfoForCalculateList(cols + " from INP_BILL_DETAIL order by ITEM_NO", ref lstCalc));
                Assert.Equal("0103|12", lstCalc[1].strFCType + "|" + lstCalc[1].dFCCharges);
                IHDChargeDetailList lstDetail = new IHDChargeDetailList();
                Assert.Equal(2, dao.GetChargeDetailList("select AMOUNT, CHARGES, COSTS, ITEM_CLASS, ITEM_NAME, ITEM_SPEC, UNITS, ITEM_CLASS from INP_BILL_DETAIL order by ITEM_NO", ref lstDetail));
                // The last ITEM_CLASS column sets the enum, and item 2's 'A' maps to
                // IHDEnumChargeItemClass.A.
                Assert.Equal(IHDEnumChargeItemClass.A, lstDetail[1].eChargeItemClass);
                IHDInpBillDetailList lstBill = new IHDInpBillDetailList();
                // The three trailing literals fill the name fields; the last one goes to
                // strPerformedByName.
                Assert.Equal(2, dao.GetInpBillDetailList("select AMOUNT, CHARGES, COSTS, CHARGES, BILLING_DATE_TIME, ITEM_CLASS, ITEM_NO, VISIT_ID, ITEM_CODE, ITEM_NAME, ITEM_SPEC, OPERATOR_NO, ORDERED_BY, PATIENT_ID, PERFORMED_BY, RCPT_NO, UNITS, '张三', '内科', '换药室' from INP_BILL_DETAIL order by ITEM_NO", ref lstBill));
                // The date part of the expected string follows the current culture's default
                // DateTime format.
                Assert.Equal("R1|换药室|2026/3/1 8:00:00", lstBill[0].strRCPTNo + "|" + lstBill[0].strPerformedByName + "|" + lstBill[0].dtBillingDateTime);

                IHDDeptDischargeCosts clsDept = new IHDDeptDischargeCosts();
                // Both bills are ordered by 0101, giving one group. Costs 40 + 12 = 52 go to
                // dReducedCosts, and charges total 32 + 12 = 44.
                Assert.Equal(1, dao.GetDeptDischargeCosts("select t.OrderedBy, sum(t.Costs), sum(t.Charges) from InpBillDetail t group by t.OrderedBy", ref clsDept));
                Assert.Equal("0101|52|44", clsDept.strDeptDischargeFromName + "|" + clsDept.dReducedCosts + "|" + clsDept.dCharges);
                IHDDeptDischargeCostsDetailList lstFee = new IHDDeptDischargeCostsDetailList();
                // Grouped by ItemClass and ordered, class A comes first, with 12 in dPayments.
                Assert.Equal(2, dao.GetDeptDischargeCostsDetail("select t.ItemClass, sum(t.Charges) from InpBillDetail t group by t.ItemClass order by t.ItemClass", ref lstFee));
                Assert.Equal("A|12", lstFee[0].strFeeClassName + "|" + lstFee[0].dPayments);
                IHDDeptYearCostsList lstYear = new IHDDeptYearCostsList();
                // There is one year-and-dept group, with costs of 52.
                Assert.Equal(1, dao.GetDeptYearCosts("select year(t.BillingDateTime), t.OrderedBy, sum(t.Costs), sum(t.Charges) from InpBillDetail t group by year(t.BillingDateTime), t.OrderedBy", ref lstYear));
                Assert.Equal("2026|0101|52", lstYear[0].strYear + "|" + lstYear[0].strDeptDischargeFromName + "|" + lstYear[0].dReducedCosts);
                IHDInpBillZFBLLList lstZfbl = new IHDInpBillZFBLLList();
                // The text '0.1' stored in ZFBL comes back parsed as the double 0.1.
                Assert.Equal(1, dao.GetInpBillZFBL("select t.Zfbl, t.Sfyb from InsurCodeDict t", ref lstZfbl));
                Assert.Equal(0.1, lstZfbl[0].dZFBL);
                IHDTemplateBillMasterList lstTemplate = new IHDTemplateBillMasterList();
                // The three joined rows are grouped by template: B1 gets items 1 and 2, and B2
                // gets one. The return counts templates, 2, whereas GetDeliverRankInfo returned
                // its row count.
                Assert.Equal(2, dao.GetTemplateBillInfoList("select m.TemplateBillId, m.TemplateTitle, m.DeptCode, i.ItemClass, i.ItemCode, i.ItemName, i.Id.ItemNo, i.ItemSpec, i.PerformBy, i.Amount, m.TemplateBillId, i.Units from TemplateBillMaster m, TemplateBillItems i where i.Id.TemplateBillId = m.TemplateBillId order by m.TemplateBillId, i.Id.ItemNo", ref lstTemplate));
                Assert.Equal("换药模板|纱布|4", lstTemplate[0].strTemplateTitle + "|" + lstTemplate[0].clsListTemplateBillItems[1].strItemName + "|" + lstTemplate[0].clsListTemplateBillItems[1].nAmount);
                Assert.Single(lstTemplate[1].clsListTemplateBillItems);

                IHDCurrentPricesList lstPrices = new IHDCurrentPricesList();
                Assert.Equal(1, dao.GetCurrentPrice("select t.ForeignerPrice, t.PreferPrice, t.Price from CurPrices t where t.Id.ItemCode = 'T1'", ref lstPrices));
                // The three prices map in select order: foreigner 40, prefer 16, price 20.
                Assert.Equal("40|16|20", lstPrices[0].dForeignerPrice + "|" + lstPrices[0].dPreferPrice + "|" + lstPrices[0].dPrice);
                IHDCurPriceList lstCur = new IHDCurPriceList();
                // The literal performer name and the class, units and price columns fill one
                // entry.
                Assert.Equal(1, dao.GetCurrentPriceList("select '换药室', FOREIGNER_PRICE, PREFER_PRICE, PRICE, ITEM_CLASS, 1, ITEM_CODE, '换药', ITEM_SPEC, '0102', UNITS from CUR_PRICES", ref lstCur));
                Assert.Equal("换药室|E|次|20", lstCur[0].strPerformedByName + "|" + lstCur[0].eChargeItemClass + "|" + lstCur[0].strUnits + "|" + lstCur[0].dPrice);
                Assert.Equal(1, dao.GetPriceByName("select ITEM_CLASS, ITEM_CODE, UNITS, ITEM_SPEC, '换药', 'HY' from CUR_PRICES", ref lstCur));
                // lstCur[0] carries input code HY, which only this query supplies, so the call
                // does not append after the earlier entry.
                Assert.Equal("换药|HY|次", lstCur[0].strItemName + "|" + lstCur[0].strInputCode + "|" + lstCur[0].strUnits);
            }
        }
        /// <summary>
        /// Goes through the generic DAO operations on INP_BILL_DETAIL, whose composite key is
        /// patient, visit and item number.
        /// </summary>
        [Fact]
        public void InpBillDetailDAO_keeps_the_bill_rows_and_sums_them()
        {
            FillBill();
            using (ISession session = Db.Open())
            {
                InpBillDetailDAO dao = new InpBillDetailDAO(session);
                // Load takes the composite id; item 2 is the class A drug row.
                ModelMapping.InpBillDetail row = dao.Load(new ModelMapping.InpBillDetailId { PatientId = "P1", VisitId = 1, ItemNo = 2 });
                Assert.Equal("阿莫西林", row.ItemName);
                // Item 2's charges change from 12 to 10, and a third row with costs and charges of
                // 5 is saved. Every later sum includes both changes.
                row.Charges = 10;
                dao.Update(row);
                dao.Save(new ModelMapping.InpBillDetail { Id = new ModelMapping.InpBillDetailId { PatientId = "P1", VisitId = 1, ItemNo = 3 }, ItemClass = "I", ItemName = "纱布", Costs = 5, Charges = 5, BillingDateTime = new DateTime(2026, 3, 2, 9, 0, 0) });
                // The HQL string is passed to Get as written, and three rows now belong to P1.
                Assert.Equal(3, dao.Get("from InpBillDetail t where t.Id.PatientId = 'P1'").Count);
                double dCost = 0, dCharges = 0;
                Assert.Equal(1, dao.GetInpBillSum("select sum(t.Costs), sum(t.Charges) from InpBillDetail t", ref dCost, ref dCharges));
                // Costs are 40 + 12 + 5 = 57, and charges are 32 + 10 + 5 = 47.
                Assert.Equal("57|47", dCost + "|" + dCharges);
                int nItemNo = 0, nMin = 0, nMax = 0;
                Assert.Equal(1, dao.GetMaxItemNo("select max(t.Id.ItemNo) from InpBillDetail t", ref nItemNo));
                Assert.Equal(3, nItemNo);
                // The non-E rows are items 2 and 3, so the minimum is 2 and the maximum is 3.
                Assert.Equal(1, dao.GetPatOperationItemNo("select min(t.Id.ItemNo), max(t.Id.ItemNo) from InpBillDetail t where t.ItemClass <> 'E'", ref nMin, ref nMax));
                Assert.Equal("2|3", nMin + "|" + nMax);
                string sum = "select sum(t.Costs) from InpBillDetail t where t.Id.ItemNo ";
                // dNo starts at −1 to show what an empty sum does to it.
                double? dPre = null, dIn = null, dAfter = null, dNo = -1;
                // The costs before, at and after item 2 are 40, 12 and 5.
                Assert.Equal(1, dao.GetPatPreOperationCosts(sum + "< 2", ref dPre));
                Assert.Equal(1, dao.GetPatOperationCosts(sum + "= 2", ref dIn));
                Assert.Equal(1, dao.GetPatAfterOperationCosts(sum + "> 2", ref dAfter));
                // No row lies above item 9, so the sum is null. The call returns 0 and leaves dNo
                // at −1.
                Assert.Equal(0, dao.GetPatNoOperationCosts(sum + "> 9", ref dNo));
                Assert.Equal("40|12|5|-1", dPre + "|" + dIn + "|" + dAfter + "|" + dNo);
                IHDCostsAndDateList lstDay = new IHDCostsAndDateList();
                Assert.Equal(3, dao.GetCostsAndDateList("select t.BillingDateTime, t.Costs from InpBillDetail t order by t.Id.ItemNo", ref lstDay));
                // The third entry's date is the saved row's billing time.
                Assert.Equal(new DateTime(2026, 3, 2, 9, 0, 0), lstDay[2].dtDate);
                IHDInpBillZfblQuyLList lstZ = new IHDInpBillZfblQuyLList();
                Assert.Equal(3, dao.GetInpBillZfblQuyLList("select t.ItemClass, t.ItemCode, t.ItemName, t.ItemSpec, t.Units, t.Amount, t.Costs, t.Charges from InpBillDetail t order by t.Id.ItemNo", ref lstZ));
                // Item 2 shows the updated charges of 10.
                Assert.Equal("粒|10", lstZ[1].strUnits + "|" + lstZ[1].dCharges);
                IHDInpBillDetailList lst = new IHDInpBillDetailList();
                Assert.Equal(3, dao.SearchInpBillDetailList("select t.Amount, t.Charges, t.Costs, t.Charges, t.BillingDateTime, t.ItemClass, t.Id.ItemNo, t.Id.VisitId, t.ItemCode, t.ItemName, t.ItemSpec, t.OperatorNo, t.OrderedBy, t.Id.PatientId, t.PerformedBy, t.RcptNo, t.Units from InpBillDetail t order by t.Id.ItemNo", ref lst));
                // Item 3's class 'I' maps to the enum, along with its item number and patient.
                Assert.Equal("I|3|P1", lst[2].eChargeItemClass + "|" + lst[2].nItemNo + "|" + lst[2].strPatientId);
                // The HQL delete returns the number of rows removed, 1. The loaded item 2 is then
                // removed by passing the entity itself.
                Assert.Equal(1, dao.Del("from InpBillDetail t where t.Id.ItemNo = 3"));
                dao.Del(row);
            }
            // Only item 1 remains after the session closes.
            Assert.Equal("换药", Scalar("select ITEM_NAME from INP_BILL_DETAIL"));
        }

        /// <summary>
        /// Runs the same generic DAO operations on MEDICAL_COSTS, keyed by patient ID alone.
        /// </summary>
        [Fact]
        public void MedicalCostsDAO_saves_loads_queries_and_deletes()
        {
            // P9 exists before the session opens.
            Db.Exec("delete from MEDICAL_COSTS", "insert into MEDICAL_COSTS values ('P9')");
            using (ISession session = Db.Open())
            {
                MedicalCostsDAO dao = new MedicalCostsDAO(session);
                dao.Save(new ModelMapping.MedicalCosts { PatientId = "P1" });
                ModelMapping.MedicalCosts row = dao.Load("P1");
                dao.Update(row);
                // P1 and P9 are both counted.
                Assert.Equal(2, dao.Get("from MedicalCosts").Count);
                // Load with an absent key returns null instead of throwing.
                Assert.Null(dao.Load("P2"));
                dao.Del(row);
                // The HQL delete of P9 returns 1. With P1 deleted as an entity, the table ends up
                // empty.
                Assert.Equal(1, dao.Del("from MedicalCosts t where t.PatientId = 'P9'"));
            }
            Assert.Equal(0L, Scalar("select count(*) from MEDICAL_COSTS"));
        }

        /// <summary>
        /// The same operations on TEMPLATE_BILL_MASTER, followed by a second session that deletes
        /// what the first one kept.
        /// </summary>
        [Fact]
        public void TemplateBillMasterDAO_saves_updates_queries_and_deletes()
        {
            // B9 is a second template in the same dept.
            Db.Exec("delete from TEMPLATE_BILL_MASTER", "insert into TEMPLATE_BILL_MASTER values ('B9', '旧模板', '0101')");
            using (ISession session = Db.Open())
            {
                TemplateBillMasterDAO dao = new TemplateBillMasterDAO(session);
                dao.Save(new ModelMapping.TemplateBillMaster { TemplateBillId = "B1", TemplateTitle = "换药模板", DeptCode = "0101" });
                ModelMapping.TemplateBillMaster row = dao.Load("B1");
                row.TemplateTitle = "换药";
                dao.Update(row);
                // B1 and B9 share dept 0101, giving 2.
                Assert.Equal(2, dao.Get("from TemplateBillMaster t where t.DeptCode = '0101'").Count);
                Assert.Equal(1, dao.Del("from TemplateBillMaster t where t.TemplateBillId = 'B9'"));
            }
            // This read follows the first session. B9 is gone and B1 carries its new title, so
            // both the update and the delete were kept.
            Assert.Equal("换药", Scalar("select TEMPLATE_TITLE from TEMPLATE_BILL_MASTER"));
            // A fresh session loads B1 as the first session stored it and deletes it.
            using (ISession session = Db.Open())
            {
                TemplateBillMasterDAO dao = new TemplateBillMasterDAO(session);
                dao.Del(dao.Load("B1"));
            }
            Assert.Equal(0L, Scalar("select count(*) from TEMPLATE_BILL_MASTER"));
        }

        /// <summary>
        /// The same operations on TEMPLATE_BILL_ITEMS, keyed by template ID and item number.
        /// </summary>
        [Fact]
        public void TemplateBillItemsDAO_saves_updates_queries_and_deletes()
        {
            Db.Exec("delete from TEMPLATE_BILL_ITEMS", "insert into TEMPLATE_BILL_ITEMS (TEMPLATE_BILL_ID, ITEM_NO, ITEM_NAME) values ('B1', 1, '换药')");
            using (ISession session = Db.Open())
            {
                TemplateBillItemsDAO dao = new TemplateBillItemsDAO(session);
                // Item 2 of template B1 is saved with amount 4 and then raised to 5.
                dao.Save(new ModelMapping.TemplateBillItems { Id = new ModelMapping.TemplateBillItemsId { TemplateBillId = "B1", ItemNo = 2 }, ItemName = "纱布", Amount = 4 });
                ModelMapping.TemplateBillItems row = dao.Load(new ModelMapping.TemplateBillItemsId { TemplateBillId = "B1", ItemNo = 2 });
                row.Amount = 5;
                dao.Update(row);
                Assert.Equal(2, dao.Get("from TemplateBillItems t where t.Id.TemplateBillId = 'B1'").Count);
                Assert.Equal(1, dao.Del("from TemplateBillItems t where t.Id.ItemNo = 1"));
                // This read runs while the session is still open. The amount is already 5 and
                // comes back as a decimal.
                Assert.Equal(5m, Scalar("select AMOUNT from TEMPLATE_BILL_ITEMS"));
                dao.Del(row);
            }
            // Deleting the loaded row leaves the table empty.
            Assert.Equal(0L, Scalar("select count(*) from TEMPLATE_BILL_ITEMS"));
        }
    }
}
