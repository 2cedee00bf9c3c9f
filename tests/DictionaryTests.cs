/*
 * Checks the dictionary rules and DAO classes against a live database, one test per query. Each
 * test first rewrites the tables it reads with Fill, which deletes every row and inserts its own
 * through a separate session. It then opens a session, builds a DAO on it, wraps the DAO in a
 * rules class and calls SetValidate before any query. Each query fills a list or value passed by
 * ref and returns a count or found flag, and the test asserts both. The closing tests call DAOs
 * directly with HQL or SQL text. Tests share tables, so Db turns off parallel runs for the
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataDeal.ELVARELDictAdmin;
using EMRS.DataModel;
using NHibernate;
using Xunit;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    /// <summary>
    /// The dictionaries of ELVARELDictAdmin: each job on rows that its test inserts.
    /// </summary>
    public class DictionaryTests
    {
        /// <summary>
        /// Empties the table and inserts the rows, each the values of the columns named.
        /// </summary>
        private static object[] Row(params object[] values)
        {
            // Returns its own argument array, so Assert.Equal on two Row calls compares expected
            // and actual fields pairwise in one assertion. Each expected literal is written in the
            // type of the property it is matched with, such as 'A' for a char, 2.5m for a decimal
            // and 280d for a double.
            return values;
        }

        /// <summary>
        /// Rows go in with serials 2, 1, 3, so a result in insertion order would fail. The third
        /// row's input code starts with '*', and the expected count of 2 shows that such a row is
        /// left out of the list.
        /// </summary>
        [Fact]
        public void GetDrugAdminList_orders_by_serial_and_leaves_out_excluded_input_codes()
        {
            Fill("ADMINISTRATION_DICT", "SERIAL_NO, ADMINISTRATION_CODE, ADMINISTRATION_NAME, INPUT_CODE",
                "2, '02', '口服', 'KF'", "1, '01', '静滴', 'JD'", "3, '03', '停用', '*TY'");
            using (ISession s = Db.Open())
            {
                // Every rules class in this file is built the same way: a DAO on the test's
                // session goes into the constructor, then SetValidate hands it its Validate object
                // before the first query.
                AdministrationDictRules rules = new AdministrationDictRules(new AdministrationDictDAO(s));
                rules.SetValidate(new AdministrationDictValidate());
                IHDDrugAdminList list = new IHDDrugAdminList();
                // The returned count matches the rows placed in the list: three inserted minus the
                // one '*TY' row gives 2.
                Assert.Equal(2, rules.GetDrugAdminList(ref list));
                // list[0] must be the serial 1 row ('01', 静滴), although that row was inserted
                // second.
                Assert.Equal(Row(1, "01", "静滴", "JD"), Row(list[0].nSerialNo, list[0].strAdministrationCode, list[0].strAdministrationName, list[0].strInputCode));
                Assert.Equal("02", list[1].strAdministrationCode);
            }
        }

        /// <summary>
        /// Covers all three outcomes of one lookup: a hit returns 1 with the name, a miss returns
        /// 0, and an empty code is refused with an exception before any result is given.
        /// </summary>
        [Fact]
        public void GetAreaNameByCode_gives_the_name_or_0_and_rejects_an_empty_code()
        {
            Fill("AREA_DICT", "AREA_CODE, AREA_NAME", "'110000', '北京市'");
            using (ISession s = Db.Open())
            {
                AreaDictRules rules = new AreaDictRules(new AreaDictDAO(s));
                rules.SetValidate(new AreaDictValidate());
                string strName = null;
                Assert.Equal(1, rules.GetAreaNameByCode("110000", ref strName));
                Assert.Equal("北京市", strName);
                Assert.Equal(0, rules.GetAreaNameByCode("999999", ref strName));
                // strName still held 北京市 from the hit before, so this null shows that a miss
                // writes null into the ref rather than leaving the old value. Compare GetYBApply
                // and GetChargeTypeByName below, where a miss leaves the caller's value as it was.
                Assert.Null(strName);
                // The empty code throws CIHDDBInvalidParamExp instead of returning 0, so callers
                // must catch it rather than test for a zero count.
                Assert.Throws<CIHDDBInvalidParamExp>(() => rules.GetAreaNameByCode("", ref strName));
            }
        }

        /// <summary>
        /// The serial 2 row 'B' is inserted first, so list[0] being 'A' with serial 1 shows that
        /// the result is reordered.
        /// </summary>
        [Fact]
        public void GetBedApprovedTypeList_reads_the_code_as_the_enum()
        {
            Fill("BED_APPROVED_TYPE_DICT", "SERIAL_NO, BED_APPROVED_TYPE_CODE, BED_APPROVED_TYPE_NAME, INPUT_CODE",
                "2, 'B', '加床', 'JC'", "1, 'A', '编制床', 'BZC'");
            using (ISession s = Db.Open())
            {
                BedApprovedTypeDictRules rules = new BedApprovedTypeDictRules(new BedApprovedTypeDictDAO(s));
                rules.SetValidate(new BedApprovedTypeDictValidate());
                IHDBedApprovedTypeList list = new IHDBedApprovedTypeList();
                Assert.Equal(2, rules.GetBedApprovedTypeList(ref list));
                // Casting the enum value to char gives back 'A', so the enum's values are the
                // dictionary's character codes themselves.
                Assert.Equal(Row('A', 1, "编制床", "BZC"), Row((char)list[0].eBedApprovedType.Value, list[0].nSerialNo, list[0].strBedApprovedTypeName, list[0].strInputCode));
            }
        }

        /// <summary>
        /// Input codes run opposite to serials here: PT has serial 1 and JH has serial 2. JH coming
        /// first therefore shows that the sort is on input code ('JH' &lt; 'PT'), not on serial.
        /// </summary>
        [Fact]
        public void GetBedClassList_orders_by_input_code()
        {
            Fill("BED_CLASS_DICT", "SERIAL_NO, BED_CLASS_CODE, BED_CLASS_NAME, INPUT_CODE",
                "1, '1', '普通', 'PT'", "2, '2', '监护', 'JH'");
            using (ISession s = Db.Open())
            {
                BedClassDictRules rules = new BedClassDictRules(new BedClassDictDAO(s));
                rules.SetValidate(new BedClassDictValidate());
                IHDBedClassList list = new IHDBedClassList();
                Assert.Equal(2, rules.GetBedClassList(ref list));
                Assert.Equal(Row(2, "2", "监护", "JH"), Row(list[0].nSerialNo, list[0].strBedClassCode, list[0].strBedClassName, list[0].strInputCode));
            }
        }

        /// <summary>
        /// Code '2' with serial 2 goes in first; list[0] must be serial 1, whose code reads back as
        /// the char '1' through the bed type enum.
        /// </summary>
        [Fact]
        public void GetBedTypeList_orders_by_serial_and_reads_the_code_as_the_enum()
        {
            Fill("BED_TYPE_DICT", "SERIAL_NO, BED_TYPE_CODE, BED_TYPE_NAME, INPUT_CODE",
                "2, '2', '陪护', 'PH'", "1, '1', '病人', 'BR'");
            using (ISession s = Db.Open())
            {
                BedTypeDictRules rules = new BedTypeDictRules(new BedTypeDictDAO(s));
                rules.SetValidate(new BedTypeDictValidate());
                IHDBedTypeList list = new IHDBedTypeList();
                Assert.Equal(2, rules.GetBedTypeList(ref list));
                Assert.Equal(Row('1', 1, "病人", "BR"), Row((char)list[0].eBedType.Value, list[0].nSerialNo, list[0].strBedTypeName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetBillItemClassDictList_reads_each_class()
        {
            Fill("BILL_ITEM_CLASS_DICT", "SERIAL_NO, CLASS_CODE, CLASS_NAME, INPUT_CODE", "1, 'A', '西药', 'XY'");
            using (ISession s = Db.Open())
            {
                BillItemClassDictRules rules = new BillItemClassDictRules(new BillItemClassDictDAO(s));
                rules.SetValidate(new BillItemClassDictValidate());
                IHDBillItemClassDictInfoList list = new IHDBillItemClassDictInfoList();
                Assert.Equal(1, rules.GetBillItemClassDictList(ref list));
                // The class code is compared with the char 'A', so strClassCode is read as a
                // single character despite its prefix.
                Assert.Equal(Row(1, 'A', "西药", "XY"), Row(list[0].nSerialNo, list[0].strClassCode, list[0].strClassName, list[0].strInputCode));
            }
        }

        /// <summary>
        /// BLOOD_MATCH holds '1' or '0' and is read as a bool. The first row's stop date is built
        /// with to_date, and the second row's is null. The order of the list is not asserted, so
        /// each row is picked out by blood type with Single.
        /// </summary>
        [Fact]
        public void GetBloodComponentList_reads_the_match_flag_and_stop_date()
        {
            Fill("BLOOD_COMPONENT", "BLOOD_TYPE, BLOOD_TYPE_NAME, BLOOD_MATCH, STOP_DATE, SORT_NUM, USEFUL_LIFE, TEMPERATURE, UNIT",
                "'01', '全血', '1', to_date('2026-12-31 00:00:00', 'yyyy-MM-dd hh24:mi:ss'), 1, 35, '4℃', 'ml'",
                "'02', '血浆', '0', null, 2, 365, '-20℃', 'ml'");
            using (ISession s = Db.Open())
            {
                BloodComponentRules rules = new BloodComponentRules(new BloodComponentDAO(s));
                rules.SetValidate(new BloodComponentValidate());
                IHDBloodComponentList list = new IHDBloodComponentList();
                Assert.Equal(2, rules.GetBloodComponentList(ref list));
                IHDBloodComponent x = list.Single(b => b.strBloodType == "01");
                // STOP_DATE was stored at midnight, so it must equal new DateTime(2026, 12, 31)
                // exactly, with no time part.
                Assert.Equal(Row(true, new DateTime(2026, 12, 31), 1, 35, "全血", "4℃", "ml"),
                    Row(x.bBloodMatch, x.dtStopDate, x.nSortNum, x.nUsefulLife, x.strBloodTypeName, x.strTemperature, x.strUnit));
                // The '0' in BLOOD_MATCH reads back as false.
                Assert.False(list.Single(b => b.strBloodType == "02").bBloodMatch);
            }
        }

        [Fact]
        public void GetBloodTypeList_reads_serial_code_and_name()
        {
            Fill("BLOOD_TYPE_DICT", "SERIAL_NO, BLOOD_TYPE_CODE, BLOOD_TYPE_NAME", "1, 'A', 'A型'");
            using (ISession s = Db.Open())
            {
                BloodTypeDictRules rules = new BloodTypeDictRules(new BloodTypeDictDAO(s));
                rules.SetValidate(new BloodTypeDictValidate());
                IHDBloodTypeList list = new IHDBloodTypeList();
                Assert.Equal(1, rules.GetBloodTypeList(ref list));
                Assert.Equal(Row(1, "A", "A型"), Row(list[0].nSerialNo, list[0].strBloodTypeCode, list[0].strBloodTypeName));
            }
        }

        /// <summary>
        /// Two 医保 rows and one 自费 row are inserted; the 自费 row shares drug code D1 with the first
        /// 医保 row, so charge type alone has to separate them.
        /// </summary>
        [Fact]
        public void BzdmVsYbdm_lists_by_charge_type_and_drug_code_and_by_charge_type()
        {
            Fill("BZDM_VS_YBDM", "CHARGE_TYPE, DM, MC, GG, DW, YBDM, MEMO, YBMC, YBDW, MZFL, ZYFL, SFYB, ZFBL, YBDJ, PYT",
                "'医保', 'D1', '青霉素', '80万', '支', 'Y1', '备注', '青霉素钠', '支', '甲', '甲', '1', '0', 2.5, 'QMS'",
                "'医保', 'D2', '头孢', '0.5g', '盒', 'Y2', null, '头孢唑林', '盒', '乙', '乙', '1', '0.1', null, 'TB'",
                "'自费', 'D1', '青霉素', '80万', '支', 'Y9', null, null, null, null, null, '0', '1', null, null");
            using (ISession s = Db.Open())
            {
                BzdmVsYbdmRules rules = new BzdmVsYbdmRules(new BzdmVsYbdmDAO(s));
                rules.SetValidate(new BzdmVsYbdmValidate());
                IHDBZDMVSYBDMList list = new IHDBZDMVSYBDMList();
                // Charge type 医保 with drug D1 matches one row; the 自费 D1 row is excluded. The
                // count of 1 and the fields read (spec 80万, memo 备注, ZFBL "0" as a string) all
                // belong to the first row.
                Assert.Equal(1, rules.GetBZDMList("医保", "D1", ref list));
                Assert.Equal(Row("支", "80万", "青霉素", "备注", "青霉素钠", "0"),
                    Row(list[0].strDW, list[0].strGG, list[0].strMC, list[0].strMemo, list[0].strYBMC, list[0].strZFBL));
                // The list starts as null, and the call still fills it, so this query accepts a
                // null ref; GetSexList below throws on one instead.
                IHDBZDM_VS_YBDMList all = null;
                // The count of 2 equals the number of 医保 rows; the 自费 row is the only one left
                // out.
                Assert.Equal(2, rules.GetHospToMIList("P1", 1, "医保", ref all));
                IHDBZDM_VS_YBDM x = all.Single(b => b.StrDM == "D1");
                // YBDJ 2.5 comes back as the decimal 2.5m, and SFYB '1' as the string "1".
                Assert.Equal(Row("医保", "Y1", "支", "甲", "1", 2.5m, "QMS"), Row(x.StrChargeType, x.StrYBDM, x.StrYBDW, x.StrMZFL, x.StrSFYB, x.dYBDJ, x.StrPYT));
                // An empty drug code throws CIHDDBInvalidParamExp, just as an empty area code does
                // above.
                Assert.Throws<CIHDDBInvalidParamExp>(() => rules.GetBZDMList("医保", "", ref list));
            }
        }

        /// <summary>
        /// One rules object serves four jobs on CHARGE_TYPE_DICT: it lists the types, draws visit
        /// numbers, and reads the charge way and the check-drug flag by type name.
        /// </summary>
        [Fact]
        public void ChargeTypeDict_lists_types_draws_visit_numbers_and_reads_by_name()
        {
            Fill("CHARGE_TYPE_DICT", "SERIAL_NO, CHARGE_TYPE_CODE, CHARGE_TYPE_NAME, CHARGE_PRICE_INDICATOR, CHARGE_WAY, CHECK_DRUG",
                "1, '1', '自费', 0, 3, 'N'", "2, '2', '医保', 1, 5, 'Y'");
            using (ISession s = Db.Open())
            {
                ChargeTypeDictRules rules = new ChargeTypeDictRules(new ChargeTypeDictDAO(s));
                rules.SetValidate(new ChargeTypeDictValidate());
                IHDChargeTypeList list = new IHDChargeTypeList();
                Assert.Equal(2, rules.GetChargeTypeList(ref list));
                IHDChargeType x = list.Single(c => c.strChargeTypeCode == "2");
                Assert.Equal(Row(2, "医保", 1), Row(x.nSerialNo, x.strChargeTypeName, x.nChargePriceIndicator));
                // FetchVisitNo returns 1 and gives a new number on each call. The test only needs
                // two draws in a row to differ by exactly one, so it holds whatever the starting
                // number is.
                int n1 = 0, n2 = 0;
                Assert.Equal(1, rules.FetchVisitNo(ref n1));
                rules.FetchVisitNo(ref n2);
                Assert.Equal(n1 + 1, n2);
                int nWay = 0;
                // 医保 reads CHARGE_WAY 5 from its row; 自费 would have given 3, so the name decides
                // the row.
                Assert.Equal(1, rules.GetChargeTypeByName("医保", ref nWay));
                Assert.Equal(5, nWay);
                char ch = ' ';
                Assert.Equal(1, rules.GetCheckDrug("医保", ref ch));
                Assert.Equal('Y', ch);
                // 公费 is not in the table, so both lookups return 0.
                Assert.Equal(0, rules.GetChargeTypeByName("公费", ref nWay));
                Assert.Equal(0, rules.GetCheckDrug("公费", ref ch));
                // After the two misses nWay is still 5 and ch is still 'Y' from the earlier hits,
                // so a miss here leaves the ref values as they were instead of clearing them.
                Assert.Equal(Row(5, 'Y'), Row(nWay, ch));
            }
        }

        /// <summary>
        /// The query object carries the item class and code together; the class is cast from the
        /// char 'C', so the clinic item class enum takes character codes as values.
        /// </summary>
        [Fact]
        public void ClinicItemDict_gives_the_billing_by_order_flag_and_the_datawin_item()
        {
            Fill("CLINIC_ITEM_DICT", "ITEM_CLASS, ITEM_CODE, ITEM_NAME, ITEM_DATAWIN, BILLING_BY_ORDER",
                "'C', 'X1', '血常规', 'DW01', 1", "'D', 'X2', '胸片', null, 0");
            using (ISession s = Db.Open())
            {
                ClinicItemDictRules rules = new ClinicItemDictRules(new ClinicItemDictDAO(s));
                rules.SetValidate(new ClinicItemDictValidate());
                IHDGetBillingQry qry = new IHDGetBillingQry { eClinicItemClass = (IHDEnumClinicItemClass)'C', strItemCode = "X1" };
                int n = 0;
                // The return value of GetBillingByOrder is not checked; only the flag written into
                // n, 1 from BILLING_BY_ORDER, is.
                rules.GetBillingByOrder(qry, ref n);
                Assert.Equal(1, n);
                string str = null;
                // The flag and the DATAWIN item of X1 both come from the same query object and the
                // same row.
                Assert.Equal(1, rules.GetItemDATAWIN(qry, ref str));
                Assert.Equal("DW01", str);
                // Clearing only the class, while keeping the code, is enough to make the call
                // throw, so the class is a required part of the query.
                qry.eClinicItemClass = null;
                Assert.Throws<CIHDDBInvalidParamExp>(() => rules.GetItemDATAWIN(qry, ref str));
            }
        }

        [Fact]
        public void GetClinicSystemClass_reads_each_class()
        {
            Fill("CLINIC_SYSTEM_CLASS_DICT", "SERIAL_NO, CLINIC_SYSTEM_CLASS_CODE, CLINIC_SYSTEM_CLASS_NAME, INPUT_CODE", "1, '01', '呼吸系统', 'HXXT'");
            using (ISession s = Db.Open())
            {
                ClinicSystemClassDictRules rules = new ClinicSystemClassDictRules(new ClinicSystemClassDictDAO(s));
                rules.SetValidate(new ClinicSystemClassDictValidate());
                IHDClinicSystemClassList list = new IHDClinicSystemClassList();
                Assert.Equal(1, rules.GetClinicSystemClass(ref list));
                Assert.Equal(Row(1, "01", "呼吸系统", "HXXT"), Row(list[0].nSerialNo, list[0].strClinicSystemClassCode, list[0].strClinicSystemClassName, list[0].strInputCode));
            }
        }

        /// <summary>
        /// Priorities are the opposite of serials: serial 1 has priority 2 and serial 2 has
        /// priority 1. list[0] must be the serial 2 row (加急), so the list is sorted ascending by
        /// priority with the lowest number first.
        /// </summary>
        [Fact]
        public void GetDeliverRankList_orders_by_priority()
        {
            Fill("DELIVER_RANK_DICT", "SERIAL_NO, DELIVER_RANK_CODE, DELIVER_RANK_NAME, INPUT_CODE, PRIORITY",
                "1, '1', '普通', 'PT', 2", "2, '2', '加急', 'JJ', 1");
            using (ISession s = Db.Open())
            {
                DeliverRankDictRules rules = new DeliverRankDictRules(new DeliverRankDictDAO(s));
                rules.SetValidate(new DeliverRankDictValidate());
                IHDDeliverRankInfoList list = new IHDDeliverRankInfoList();
                Assert.Equal(2, rules.GetDeliverRankList(ref list));
                Assert.Equal(Row("2", 2, "加急", "JJ", 1), Row(list[0].strDeliverRankCode, list[0].nSerialNo, list[0].strDeliverRankName, list[0].strInputCode, list[0].nPriority));
            }
        }

        /// <summary>
        /// Four departments, chosen so that each search below singles out different rows. 0999
        /// shares the attributes of 0101 and 0102 but has an input code starting with '*'.
        /// </summary>
        [Fact]
        public void DeptDict_searches_by_code_or_attributes_and_finds_a_code_by_name()
        {
            Fill("DEPT_DICT", "SERIAL_NO, DEPT_CODE, DEPT_NAME, DEPT_ALIAS, CLINIC_ATTR, OUTP_OR_INP, INTERNAL_OR_SERGERY, INPUT_CODE",
                "2, '0101', '内科', '大内科', 0, 1, 0, 'NK'", "1, '0102', '外科', '大外科', 0, 1, 1, 'WK'",
                "3, '0201', '门诊部', null, 1, 0, 0, 'MZB'", "4, '0999', '撤销科', null, 0, 1, 0, '*CXK'");
            using (ISession s = Db.Open())
            {
                DeptDictRules rules = new DeptDictRules(new DeptDictDAO(s));
                rules.SetValidate(new DeptDictValidate());
                IHDDeptInfoList list = new IHDDeptInfoList();
                // With a code given, the search returns the single 0101 row. The clinic attribute
                // and outp-or-inp come back as enums, cast to int for the comparison, while the
                // internal-or-surgery flag is a plain int.
                Assert.Equal(1, rules.SearchDeptList(new IHDDeptInfoQry { strDeptCode = "0101", eDeptOutpOrInp = (IHDEnumDeptOutpOrInp)0 }, ref list));
                Assert.Equal(Row("0101", "内科", "大内科", 0, 1, 0, "NK"), Row(list[0].strDeptCode, list[0].strDeptName, list[0].strDeptAlias,
                    (int)list[0].eClinicAttr.Value, (int)list[0].eOutpOrInp.Value, list[0].nInternalOrSergery, list[0].strInputCode));
                // Clinic attribute 0 with outp-or-inp 1 fits 0101, 0102 and 0999. The count of 2
                // shows that the '*CXK' row is left out.
                Assert.Equal(2, rules.SearchDeptList(new IHDDeptInfoQry { eDeptClinicAttr = (IHDEnumDeptClinicAttr)0, eDeptOutpOrInp = (IHDEnumDeptOutpOrInp)1 }, ref list));
                // 0102 (serial 1) comes before 0101 (serial 2), so the matches are in serial
                // order. Since the list held 0101 from the previous search, exactly two codes here
                // also shows that a reused list is emptied before it is refilled.
                Assert.Equal(new[] { "0102", "0101" }, list.Select(d => d.strDeptCode));
                // Only 0102 has INTERNAL_OR_SERGERY 1; the other query fields stay unset and so do
                // not narrow the search.
                Assert.Equal(1, rules.SearchDeptList(new IHDDeptInfoQry { nInteralOrSergery = 1 }, ref list));
                string strCode = null;
                Assert.Equal(1, rules.GetDeptCodeByDeptName("外科", ref strCode));
                Assert.Equal("0102", strCode);
            }
        }

        [Fact]
        public void GetDiagCompList_reads_code_name_serial_and_input_code()
        {
            Fill("DIAG_COMP_GROUP_DICT", "SERIAL_NO, DIAG_COMP_GROUP_CODE, DIAG_COMP_GROUP_NAME, INPUT_CODE", "1, 'G1', '心内一组', 'XNYZ'");
            using (ISession s = Db.Open())
            {
                DiagCompGroupDictRules rules = new DiagCompGroupDictRules(new DiagCompGroupDictDAO(s));
                rules.SetValidate(new DiagCompGroupDictValidate());
                IHDDiagCompList list = new IHDDiagCompList();
                Assert.Equal(1, rules.GetDiagCompList(ref list));
                Assert.Equal(Row("G1", "心内一组", 1, "XNYZ"), Row(list[0].strDiagCompGroupCode, list[0].strDiagCompGroupName, list[0].nSerialNo, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetDiagCorrList_reads_each_row()
        {
            Fill("DIAG_CORR_DICT", "SERIAL_NO, DIAG_CORR_CODE, DIAG_CORR_NAME, INPUT_CODE", "1, '1', '治愈', 'ZY'");
            using (ISession s = Db.Open())
            {
                DiagCorrDictRules rules = new DiagCorrDictRules(new DiagCorrDictDAO(s));
                rules.SetValidate(new DiagCorrDictValidate());
                IHDDiagCorrList list = new IHDDiagCorrList();
                Assert.Equal(1, rules.GetDiagCorrList(ref list));
                // The code is read into a char property (chDiagCorrCode), so a code longer than
                // one character would not fit this model.
                Assert.Equal(Row(1, "治愈", '1', "ZY"), Row(list[0].nSerialNO, list[0].strDiagCorrName, list[0].chDiagCorrCode, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetICDOldCode_gives_the_old_codes_of_a_new_code()
        {
            // Two old codes map to J18.9 and one to E14, so the lookup has to filter by new code.
            Fill("DIAGNOSIS_CODE_COMPARE", "OLD_CODE, OLD_NAME, NEW_CODE, NEW_NAME",
                "'486', '肺炎', 'J18.9', '肺炎'", "'485', '支气管肺炎', 'J18.9', '肺炎'", "'250', '糖尿病', 'E14', '糖尿病'");
            using (ISession s = Db.Open())
            {
                DiagnosisCodeCompareRules rules = new DiagnosisCodeCompareRules(new DiagnosisCodeCompareDAO(s));
                rules.SetValidate(new DiagnosisCodeCompareValidate());
                List<string> list = new List<string>();
                // J18.9 yields the two old codes 485 and 486; the E14 row is left out.
                Assert.Equal(2, rules.GetICDOldCode("J18.9", ref list));
                // The order of the old codes is not asserted, so the test sorts them before
                // comparing.
                Assert.Equal(new[] { "485", "486" }, list.OrderBy(c => c));
            }
        }

        [Fact]
        public void GetDischargeDispositionDictList_reads_each_row()
        {
            Fill("DISCHARGE_DISPOSITION_DICT", "SERIAL_NO, DISCHARGE_DISPOSITION_CODE, DISCHARGE_DISPOSITION_NAME, INPUT_CODE", "1, '1', '医嘱离院', 'YZLY'");
            using (ISession s = Db.Open())
            {
                DischargeDispositionDictRules rules = new DischargeDispositionDictRules(new DischargeDispositionDictDAO(s));
                rules.SetValidate(new DischargeDispositionDictValidate());
                IHDDischargeTypeList list = new IHDDischargeTypeList();
                Assert.Equal(1, rules.GetDischargeDispositionDictList(ref list));
                Assert.Equal(Row('1', 1, "医嘱离院", "YZLY"), Row(list[0].chDischargeTypeCode, list[0].nSerialNo, list[0].strDischargeTypeName, list[0].strInputCode));
            }
        }

        [Fact]
        public void DosageUnits_lists_the_units_and_reads_one_unit_by_name()
        {
            // mg is inserted first with serial 2 and ratio 0.001 to its base unit g.
            Fill("DOSAGE_UNITS_DICT", "SERIAL_NO, DOSAGE_UNITS, CONVERSION_RATIO, BASE_UNITS, INPUT_CODE",
                "2, 'mg', 0.001, 'g', 'MG'", "1, 'g', 1, 'g', 'G'");
            using (ISession s = Db.Open())
            {
                DosageUnitsDictRules rules = new DosageUnitsDictRules(new DosageUnitsDictDAO(s));
                rules.SetValidate(new DosageUnitsDictValidate());
                IHDDosageUnitList list = new IHDDosageUnitList();
                Assert.Equal(2, rules.GetDosageUnitList(ref list));
                // list[0] is g with serial 1, so the list is not in insertion order.
                Assert.Equal(Row(1, "G", "g"), Row(list[0].nSerialNO, list[0].strInputCode, list[0].strDosageUnits));
                IHDDosageUnit unit = new IHDDosageUnit();
                // The by-name overload fills one unit object, including the conversion ratio 0.001
                // read back as a decimal.
                Assert.Equal(1, rules.GetDosageUnit("mg", ref unit));
                Assert.Equal(Row(2, 0.001m, "MG", "g", "mg"), Row(unit.nSerialNO, unit.decConversionRatio, unit.strInputCode, unit.strbaseUnit, unit.strDosageUnits));
                // The overload that takes only the list refills the same list, which already held
                // two units. The count of 2, and Single on the next line not throwing, show that
                // the earlier items were removed first rather than appended to.
                Assert.Equal(2, rules.GetDosageUnit(ref list));
                Assert.Equal(0.001m, list.Single(u => u.strDosageUnits == "mg").decConversionRatio);
            }
        }

        [Fact]
        public void GetYBApply_gives_the_flag_of_a_drug_or_leaves_it()
        {
            // D1 has two rows, both flagged 'Y', and D2 has a null flag.
            Fill("DRUG_NAME_DICT", "DRUG_CODE, DRUG_NAME, YBAPPLY_FLAG", "'D1', '青霉素', 'Y'", "'D1', '青霉素钠', 'Y'", "'D2', '头孢', null");
            using (ISession s = Db.Open())
            {
                DrugNameDictRules rules = new DrugNameDictRules(new DrugNameDictDAO(s));
                rules.SetValidate(new DrugNameDictValidate());
                char ch = 'N';
                // D1's two rows still give a return of 1, not 2, so the result is a found flag
                // rather than a row count.
                Assert.Equal(1, rules.GetYBApply("D1", ref ch));
                Assert.Equal('Y', ch);
                // ch is reset to 'N' first, so the check after the call can show that the miss
                // leaves it untouched.
                ch = 'N';
                // D2 exists but its flag is null, and that counts as a miss: the call returns 0
                // and does not write into ch.
                Assert.Equal(0, rules.GetYBApply("D2", ref ch));
                Assert.Equal('N', ch);
            }
        }

        [Fact]
        public void DrugStorageDept_reads_one_storage_and_lists_them_by_type_then_name()
        {
            // Two stores have type '1' and one has type '2', so the list order has two keys to
            // show.
            Fill("DRUG_STORAGE_DEPT", "STORAGE_CODE, STORAGE_NAME, STORAGE_TYPE",
                "'S1', '西药房', '1'", "'S2', '中药房', '1'", "'K1', '药库', '2'");
            using (ISession s = Db.Open())
            {
                DrugStorageDeptRules rules = new DrugStorageDeptRules(new DrugStorageDeptDAO(s));
                rules.SetValidate(new DrugStorageDeptValidate());
                IHDDrugStorage one = new IHDDrugStorage();
                // The single-store lookup fills one object from the row with code S1.
                Assert.Equal(1, rules.GetDrugStorageDept("S1", ref one));
                Assert.Equal(Row("S1", "西药房", "1"), Row(one.strStorageCode, one.strStorageName, one.strStorageType));
                IHDDrugStorageDeptList list = new IHDDrugStorageDeptList();
                Assert.Equal(3, rules.GetDrugStorageDeptInfo(ref list));
                // K1, the only type '2' store, comes first, ahead of the two type '1' stores.
                Assert.Equal("K1", list[0].strStorageCode);
                // The order of the two type '1' stores is not asserted, so the test sorts their
                // names itself before comparing.
                Assert.Equal(new[] { "中药房", "西药房" }, list.Skip(1).Select(d => d.strStorageName).OrderBy(n => n));
            }
        }

        [Fact]
        public void GetBillingByOrderByName_reads_the_flag_through_the_clinic_item_name()
        {
            // The clinic item table holds 换药 and 拆线, while the name table maps the other name 大换药
            // to T1. A lookup by 大换药 can only succeed by going through CLINIC_ITEM_NAME_DICT.
            Fill("CLINIC_ITEM_DICT", "ITEM_CLASS, ITEM_CODE, ITEM_NAME, BILLING_BY_ORDER", "'E', 'T1', '换药', 1", "'E', 'T2', '拆线', 0");
            Fill("CLINIC_ITEM_NAME_DICT", "ITEM_CLASS, ITEM_NAME, ITEM_CODE", "'E', '大换药', 'T1'", "'E', '拆线', 'T2'");
            using (ISession s = Db.Open())
            {
                IHDBillingByOrderRules rules = new IHDBillingByOrderRules(new IHDBillingByOrderDAO(s));
                rules.SetValidate(new IHDBillingByOrderValidate());
                int n = 0;
                // 大换药 resolves to T1 through the name table, and T1's BILLING_BY_ORDER of 1 lands
                // in n; the return value is not checked.
                rules.GetBillingByOrderByName("大换药", (IHDEnumClinicItemClass)'E', ref n);
                Assert.Equal(1, n);
                // A null item class throws, as it does for GetItemDATAWIN.
                Assert.Throws<CIHDDBInvalidParamExp>(() => rules.GetBillingByOrderByName("大换药", null, ref n));
            }
        }

        [Fact]
        public void DictConfig_reads_the_coding_config_then_the_items_of_its_table()
        {
            // The config row tells the rules to read SEX_DICT, which fields hold the outer code,
            // the standard code and the text, and which filter to apply ('SERIAL_NO < 9').
            Fill("OUTER_CODING_CONFIG", "TOPIC, CODING_SCHM, OUTER_CODE_LENGTH, STD_CODE_LENGTH, TEXT_LENGTH, DATA_FILTER, DICT_TABLE_NAME, OUTER_CODE_FIELD, STD_CODE_FIELD, TEXT_FIELD",
                "'性别', '拼音', 8, 2, 20, 'SERIAL_NO < 9', 'SEX_DICT', 'INPUT_CODE', 'SEX_CODE', 'SEX_NAME'");
            // The index row links value 3 to the topic and coding scheme of that config row;
            // GetCodeConfig is called with 3 below.
            Fill("OUTER_CODING_CONFIG_INDEX", "OUTER_CODING_INDEX, TOPIC, CODING_SCHM", "3, '性别', '拼音'");
            // Of the four sexes, serial 9 fails the config's filter and serial 3 has an input code
            // starting with '*', which leaves two rows that should come back.
            Fill("SEX_DICT", "SERIAL_NO, SEX_CODE, SEX_NAME, INPUT_CODE",
                "1, '1', '男', 'N'", "2, '2', '女', 'NV'", "3, '0', '未知', '*WZ'", "9, '9', '未说明', 'WSM'");
            using (ISession s = Db.Open())
            {
                IHDDictConfigRules rules = new IHDDictConfigRules(new IHDDictConfigDAO(s));
                rules.SetValidate(new IHDDictConfigValidate());
                IHDCodeConfig cfg = new IHDCodeConfig();
                // Index 3 leads through OUTER_CODING_CONFIG_INDEX to the topic 性别 and scheme 拼音,
                // and from there to the config row, whose lengths and field names fill cfg.
                Assert.Equal(1, rules.GetCodeConfig((IHDEnumOuterCodingIndex)3, ref cfg));
                Assert.Equal(Row(8, 2, 20, "SERIAL_NO < 9", "SEX_DICT", "INPUT_CODE", "SEX_CODE", "SEX_NAME"), Row(cfg.nOuterCodeLength, cfg.nStdCodeLength,
                    cfg.nTextLength, cfg.strDataFilter, cfg.strDictTableName, cfg.strOutCodeField, cfg.strSTDCodeField, cfg.strTextField));
                // This call uses the cfg that GetCodeConfig just filled, so it has to come second:
                // the table name, field names and filter it needs are all in cfg. It returns 1
                // even though two items are read.
                Assert.Equal(1, rules.GetDictInfoByTableName(ref cfg));
                // The items are in serial order, 男 then 女. Serial 9 (未说明) is excluded by the
                // filter and serial 3 (未知) by its '*' input code.
                Assert.Equal(new[] { "N|1|男", "NV|2|女" }, cfg.clsListItemInfo.Select(i => i.strInputCode + "|" + i.strItemCode + "|" + i.strItemName));
            }
        }

        [Fact]
        public void GetDrugStockCount_gives_the_supplied_specs_of_a_drug_in_a_storage()
        {
            // D1 comes in three specs.
            Fill("DRUG_DICT", "DRUG_CODE, DRUG_SPEC, DRUG_INDICATOR", "'D1', '0.25g', 1", "'D1', '0.5g', 1", "'D1', '1g', 1");
            // The stock rows are set up to cover the cases: 0.25g is stocked twice in S1 by two
            // firms, 0.5g is in S1 but has SUPPLY_INDICATOR 0, and 1g is only in S2.
            Fill("DRUG_STOCK", "DRUG_CODE, DRUG_SPEC, FIRM_ID, PACKAGE_SPEC, BATCH_NO, STORAGE, SUPPLY_INDICATOR",
                "'D1', '0.25g', 'F1', '0.25g*10', 'B1', 'S1', 1", "'D1', '0.25g', 'F2', '0.25g*10', 'B2', 'S1', 1",
                "'D1', '0.5g', 'F1', '0.5g*10', 'B1', 'S1', 0", "'D1', '1g', 'F1', '1g*10', 'B1', 'S2', 1");
            using (ISession s = Db.Open())
            {
                IHDListDrugSpecRules rules = new IHDListDrugSpecRules(new IHDListDrugSpecDAO(s));
                rules.SetValidate(new IHDListDrugSpecValidate());
                List<string> list = new List<string>();
                // Only 0.25g counts: its two stock rows give one spec, 0.5g is not supplied, and
                // 1g is in another storage.
                Assert.Equal(1, rules.GetDrugStockCount("D1", "S1", ref list));
                Assert.Equal("0.25g", list[0]);
            }
        }

        [Fact]
        public void GetICDInfo_joins_new_and_old_codes_and_keeps_those_without_a_mapping()
        {
            // The new dictionary has two codes and the old one has two codes, but only J18.9 and
            // 486 are linked by a compare row.
            Fill("DIAGNOSIS_DICT", "DIAGNOSIS_CODE, DIAGNOSIS_NAME, INPUT_CODE", "'J18.9', '肺炎', 'FY'", "'E14', '糖尿病', 'TNB'");
            Fill("OLD_DIAGNOSIS_DICT", "DIAGNOSIS_CODE, DIAGNOSIS_NAME, INPUT_CODE", "'486', '肺炎(旧)', 'FYJ'", "'999', '无对照', 'WDZ'");
            Fill("DIAGNOSIS_CODE_COMPARE", "OLD_CODE, OLD_NAME, NEW_CODE, NEW_NAME", "'486', '肺炎(旧)', 'J18.9', '肺炎'");
            using (ISession s = Db.Open())
            {
                IHDListICDRules rules = new IHDListICDRules(new IHDListICDDAO(s));
                rules.SetValidate(new IHDListICDValidate());
                IHDICDList list = new IHDICDList();
                // The count of 3 covers the linked pair, the new code E14 with no old code, and
                // the old code 999 with no new code. Unlinked codes on either side are kept.
                Assert.Equal(3, rules.GetICDInfo(ref list));
                // string.Join writes a null as an empty string, so "TNB|TNB|糖尿病|E14||" means E14's
                // old code and old name are empty or null. The old input code is set from the new
                // one, TNB. For 999 the new input code is set from the old one, WDZ. The test
                // sorts the joined rows because the order is not asserted.
                Assert.Equal(new[] { "FY|FYJ|肺炎|J18.9|486|肺炎(旧)", "TNB|TNB|糖尿病|E14||", "WDZ|WDZ|||999|无对照" },
                    list.Select(i => string.Join("|", i.strNewInputCode, i.strIOldnputCode, i.strNewDiagnosisName, i.strNewCode, i.strOldCode, i.strOldDiagnosisName)).OrderBy(x => x));
            }
        }

        [Fact]
        public void SearchPriceList_gives_the_prices_in_force_with_their_input_codes()
        {
            // Relative to the database clock, the current CT01 price started ten days ago and has
            // no stop date. The older CT01 price stopped ten days ago. CT02 runs from five days
            // ago to five days ahead. CT03 starts tomorrow.
            Fill("PRICE_LIST", "ITEM_CLASS, ITEM_CODE, ITEM_NAME, ITEM_SPEC, UNITS, PRICE, MEMO, START_DATE, STOP_DATE, ENTER_DATE",
                "'D', 'CT01', '头颅CT', '64排', '次', 280, '平扫', sysdate - 10, null, sysdate - 11",
                "'D', 'CT01', '头颅CT', '64排', '人次', 200, null, sysdate - 100, sysdate - 10, sysdate - 101",
                "'D', 'CT02', '胸部CT', '64排', '次', 300, null, sysdate - 5, sysdate + 5, null",
                "'D', 'CT03', '腹部CT', '64排', '次', 320, null, sysdate + 1, null, null");
            // Only 头颅CT has an input code, so CT02 shows what happens when the name table has no
            // match.
            Fill("PRICE_ITEM_NAME_DICT", "ITEM_CLASS, ITEM_NAME, INPUT_CODE", "'D', '头颅CT', 'TLCT'");
            using (ISession s = Db.Open())
            {
                IHDRISCurrentPriceRules rules = new IHDRISCurrentPriceRules(new IHDRISCurrentPriceDAO(s));
                rules.SetValidate(new IHDRISCurrentPriceValidate());
                IHDRISCurrentPriceList list = new IHDRISCurrentPriceList();
                // A null code searches all items. The count of 2 means only the current CT01 price
                // and CT02 are in force; the stopped CT01 price and CT03, which has not started,
                // are left out.
                Assert.Equal(2, rules.SearchPriceList(null, ref list));
                // CT02 stays in the list with a null input code, so the price list is not
                // restricted to items found in PRICE_ITEM_NAME_DICT.
                Assert.Null(list.Single(p => p.strItemCode == "CT02").strInputCode);
                // Of the two CT01 rows only the current price (280) is found. The reused list now
                // holds just that row.
                Assert.Equal(1, rules.SearchPriceList("CT01", ref list));
                IHDRISCurrentPrice x = list[0];
                // PRICE is read as a double (280d) and the item class as an enum with char values
                // ('D'). The null end date is the missing STOP_DATE.
                Assert.Equal(Row(280d, 'D', "头颅CT", "64排", "次", "平扫", null, "TLCT"),
                    Row(x.dPrice, (char)x.eChargeItemClass.Value, x.strItemName, x.strItemSpec, x.strUnits, x.strMemo, x.dtEndDate, x.strInputCode));
                // START_DATE came from sysdate minus ten days and carries the time of day, so only
                // its date is compared. This relies on the database clock and the test machine
                // being on the same day.
                Assert.Equal(DateTime.Today.AddDays(-10), x.dtStartDate.Value.Date);
            }
        }

        [Fact]
        public void GetIdentityList_reads_the_indicators_as_enums()
        {
            Fill("IDENTITY_DICT", "SERIAL_NO, IDENTITY_CODE, IDENTITY_NAME, INPUT_CODE, MILITARY_INDICATOR, PRIORITY_INDICATOR", "1, '1', '干部', 'GB', 0, 1");
            using (ISession s = Db.Open())
            {
                IdentityDictRules rules = new IdentityDictRules(new IdentityDictDAO(s));
                rules.SetValidate(new IdentityDictValidate());
                IHDIdentityList list = new IHDIdentityList();
                Assert.Equal(1, rules.GetIdentityList(ref list));
                // MILITARY_INDICATOR 0 and PRIORITY_INDICATOR 1 come back as enums whose int
                // values are 0 and 1; the identity code itself is a char.
                Assert.Equal(Row('1', 0, 1, 1, "干部", "GB"), Row(list[0].chIdentityCode, (int)list[0].eMilitaryIndicator.Value,
                    (int)list[0].ePriorityIndicator.Value, list[0].nSerialNo, list[0].strIdentityName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetInpRcptFeeList_orders_by_fee_class_code()
        {
            // Fee class B has serial 1 and A has serial 2, so the two possible sort orders
            // disagree.
            Fill("INP_RCPT_FEE_DICT", "SERIAL_NO, FEE_CLASS_CODE, FEE_CLASS_NAME, INPUT_CODE", "1, 'B', '床位费', 'CWF'", "2, 'A', '药费', 'YF'");
            using (ISession s = Db.Open())
            {
                InpRcptFeeDictRules rules = new InpRcptFeeDictRules(new InpRcptFeeDictDAO(s));
                rules.SetValidate(new InpRcptFeeDictValidate());
                IHDInpRcptFeeList list = new IHDInpRcptFeeList();
                Assert.Equal(2, rules.GetInpRcptFeeList(ref list));
                // list[0] is class 'A' with serial 2, so the list is sorted by fee class code and
                // not by serial.
                Assert.Equal(Row(2, "A", "药费", "YF"), Row(list[0].nSerialNO, list[0].strFeeClassCode, list[0].strFeeClassName, list[0].strInputCode));
            }
        }

        [Fact]
        public void MediaDict_lists_the_media_and_reads_one_by_name()
        {
            // M2 has null current media, port, user and password, to test how nulls read back.
            Fill("MEDIA_DICT", "MEDIA_NAME, CURRENT_MEDIA, HOST_NAME, MEDIA_TYPE, PORT, USER_NAME, USER_PWD",
                "'M1', '1', 'host1', 'FTP', '21', 'emr', 'pw'", "'M2', null, 'host2', 'NAS', null, null, null");
            using (ISession s = Db.Open())
            {
                MediaDictRules rules = new MediaDictRules(new MediaDictDAO(s));
                rules.SetValidate(new MediaDictValidate());
                IHDMediaInfoList list = new IHDMediaInfoList();
                Assert.Equal(2, rules.GetMediaInfoList(ref list));
                IHDMediaInfo x = list.Single(m => m.strMediaName == "M1");
                // The order of the list is not asserted, so M1 is picked out by name. Its
                // CURRENT_MEDIA '1' reads back as a char, and its port as the string "21".
                Assert.Equal(Row('1', "host1", "FTP", "21", "emr", "pw"), Row(x.chCurrentMedia, x.strHostName, x.strMediaType, x.strPort, x.strUserName, x.strUserPWD));
                IHDMediaInfo one = new IHDMediaInfo();
                // Reading one medium by name fills the same kind of object that the list holds.
                Assert.Equal(1, rules.GetMediaInfoByMediaName("M2", ref one));
                // A null CURRENT_MEDIA reads back as null, so chCurrentMedia can hold no value at
                // all.
                Assert.Equal(Row(null, "host2", "NAS"), Row(one.chCurrentMedia, one.strHostName, one.strMediaType));
                // An unknown medium name returns 0.
                Assert.Equal(0, rules.GetMediaInfoByMediaName("M9", ref one));
            }
        }

        [Fact]
        public void GetMediaTypeList_reads_each_type()
        {
            Fill("MEDIA_TYPE_DICT", "SERIAL_NO, MEDIA_CODE, MEDIA_NAME, INPUT_CODE", "1, 3, '光盘', 'GP'");
            using (ISession s = Db.Open())
            {
                MediaTypeDictRules rules = new MediaTypeDictRules(new MediaTypeDictDAO(s));
                rules.SetValidate(new MediaTypeDictValidate());
                IHDMediaTypeList list = new IHDMediaTypeList();
                Assert.Equal(1, rules.GetMediaTypeList(ref list));
                // MEDIA_CODE is numeric and reads back as the int 3, unlike the char codes of most
                // other dictionaries here.
                Assert.Equal(Row(1, 3, "光盘", "GP"), Row(list[0].nSerialNO, list[0].nMediaCode, list[0].strMediaName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetMedicalPayWayDictList_reads_each_way()
        {
            Fill("MEDICAL_PAY_WAY_DICT", "SERIAL_NO, PAY_WAY_NAME, INPUT_CODE", "1, '城镇职工医保', 'CZZGYB'");
            using (ISession s = Db.Open())
            {
                MedicalPayWayDictRules rules = new MedicalPayWayDictRules(new MedicalPayWayDictDAO(s));
                rules.SetValidate(new MedicalPayWayDictValidate());
                IHDMedicalPayWayList list = new IHDMedicalPayWayList();
                Assert.Equal(1, rules.GetMedicalPayWayDictList(ref list));
                Assert.Equal(Row(1, "城镇职工医保", "CZZGYB"), Row(list[0].nSerialNo, list[0].strPayWayName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetMRQualityList_reads_each_grade()
        {
            Fill("MR_QUALITY_DICT", "SERIAL_NO, MR_QUALITY_CODE, MR_QUALITY_NAME, INPUT_CODE", "1, 'A', '甲级', 'JJ'");
            using (ISession s = Db.Open())
            {
                MrQualityDictRules rules = new MrQualityDictRules(new MrQualityDictDAO(s));
                rules.SetValidate(new MrQualityDictValidate());
                IHDMRQualityList list = new IHDMRQualityList();
                Assert.Equal(1, rules.GetMRQualityList(ref list));
                Assert.Equal(Row(1, 'A', "甲级", "JJ"), Row(list[0].nSerialNO, list[0].chQualityCode, list[0].strQualityName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetMRValueList_reads_each_value()
        {
            Fill("MR_VALUE_DICT", "SERIAL_NO, MR_VALUE_CODE, MR_VALUE_NAME, INPUT_CODE", "1, '1', '有', 'Y'");
            using (ISession s = Db.Open())
            {
                MrValueDictRules rules = new MrValueDictRules(new MrValueDictDAO(s));
                rules.SetValidate(new MrValueDictValidate());
                IHDMRValueList list = new IHDMRValueList();
                Assert.Equal(1, rules.GetMRValueList(ref list));
                Assert.Equal(Row(1, '1', "有", "Y"), Row(list[0].nSerialNO, list[0].chMRValueCode, list[0].strMrValueName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetRankInfoList_orders_by_serial_and_reads_the_times()
        {
            // Serial 2 is inserted first with null times. Serial 1 gets both times from to_date
            // with hours, so the time of day is part of what is compared.
            Fill("NURSE_RANK_DICT", "SERIAL_NO, RANK_CODE, RANK_DESCRIPTION, INPUT_CODE, TIME_FROM, TIME_END",
                "2, 'R2', '二级护理', 'EJHL', null, null",
                "1, 'R1', '一级护理', 'YJHL', to_date('2026-01-01 08:00:00', 'yyyy-MM-dd hh24:mi:ss'), to_date('2026-12-31 18:00:00', 'yyyy-MM-dd hh24:mi:ss')");
            using (ISession s = Db.Open())
            {
                NurseRankDictRules rules = new NurseRankDictRules(new NurseRankDictDAO(s));
                rules.SetValidate(new NurseRankDictValidate());
                IHDRankInfoList list = new IHDRankInfoList();
                Assert.Equal(2, rules.GetRankInfoList(ref list));
                // list[0] is the serial 1 row, so the list is in serial order, and its times keep
                // their 08:00 and 18:00 parts.
                Assert.Equal(Row("R1", 1, "一级护理", "YJHL", new DateTime(2026, 1, 1, 8, 0, 0), new DateTime(2026, 12, 31, 18, 0, 0)),
                    Row(list[0].strRankCode, list[0].nSerialNo, list[0].strRankDiscription, list[0].strInputCode, list[0].dtTimeFrom, list[0].dtTimeTo));
            }
        }

        [Fact]
        public void GetNursingClassList_reads_the_code_as_the_enum()
        {
            Fill("NURSING_CLASS_DICT", "SERIAL_NO, NURSING_CLASS_CODE, NURSING_CLASS_NAME, INPUT_CODE", "1, '1', '特级护理', 'TJHL'");
            using (ISession s = Db.Open())
            {
                NursingClassDictRules rules = new NursingClassDictRules(new NursingClassDictDAO(s));
                rules.SetValidate(new NursingClassDictValidate());
                IHDNursingClassList list = new IHDNursingClassList();
                Assert.Equal(1, rules.GetNursingClassList(ref list));
                Assert.Equal(Row('1', 1, "特级护理", "TJHL"), Row((char)list[0].eNursingClassCode.Value, list[0].nSerialNo, list[0].strNursingClassName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetDrugCatLog_reads_the_level_of_the_spec_or_of_every_spec()
        {
            // The same drug D1 with spec 0.25g is listed under 医保 with level 2 and under 自费 with
            // level 9. D2 is listed with '*' as its spec.
            Fill("OFFICIAL_DRUG_CATALOG", "CHARGE_TYPE, DRUG_CODE, DRUG_SPEC, CONSTRAINED_LEVEL",
                "'医保', 'D1', '0.25g', 2", "'医保', 'D2', '*', 3", "'自费', 'D1', '0.25g', 9");
            using (ISession s = Db.Open())
            {
                OfficialDrugCatalogRules rules = new OfficialDrugCatalogRules(new OfficialDrugCatalogDAO(s));
                rules.SetValidate(new OfficialDrugCatalogValidate());
                int n = 0;
                // The charge type picks the 医保 row, so n gets 2 and not the 自费 row's 9. The return
                // value is not checked.
                rules.GetDrugCatLog("D1", "0.25g", "医保", ref n);
                Assert.Equal(2, n);
                // D2 has no row for spec 1g, only the '*' row, and n becomes 3. A '*' spec
                // therefore stands for every spec of the drug.
                rules.GetDrugCatLog("D2", "1g", "医保", ref n);
                Assert.Equal(3, n);
            }
        }

        [Fact]
        public void OperationDict_gives_the_code_by_name_and_the_scale_by_code_or_name()
        {
            // Two operations with different names, codes and scales, so each of the three lookups
            // below can be checked against its own row.
            Fill("OPERATION_DICT", "OPERATION_CODE, OPERATION_NAME, OPERATION_SCALE", "'47.09', '阑尾切除术', '中'", "'51.22', '胆囊切除术', '大'");
            using (ISession s = Db.Open())
            {
                OperationDictRules rules = new OperationDictRules(new OperationDictDAO(s));
                rules.SetValidate(new OperationDictValidate());
                string str = null;
                // The same str is reused for all the lookups. Each hit overwrites it, so each
                // assertion checks only the call just before it.
                Assert.Equal(1, rules.GetOpCodeByOpName("阑尾切除术", ref str));
                Assert.Equal("47.09", str);
                Assert.Equal(1, rules.GetOpScaleByOpCode("51.22", ref str));
                Assert.Equal("大", str);
                Assert.Equal(1, rules.GetOperationScaleByName("阑尾切除术", ref str));
                Assert.Equal("中", str);
                // An unknown operation name returns 0; what it leaves in str is not checked.
                Assert.Equal(0, rules.GetOpCodeByOpName("无此手术", ref str));
            }
        }

        [Fact]
        public void GetOperationResultStatus_orders_by_serial_and_reads_the_code_as_the_enum()
        {
            Fill("OPERATION_RESULT_STATUS_DICT", "SERIAL_NO, OPERATION_RESULT_STATUS_CODE, OPERATION_RESULT_STATUS_NAME, INPUT_CODE",
                "2, '2', '已安排', 'YAP'", "1, '1', '未安排', 'WAP'");
            using (ISession s = Db.Open())
            {
                OperationResultStatusDictRules rules = new OperationResultStatusDictRules(new OperationResultStatusDictDAO(s));
                rules.SetValidate(new OperationResultStatusDictValidate());
                IHDOperationResultStatusList list = new IHDOperationResultStatusList();
                Assert.Equal(2, rules.GetOperationResultStatus(ref list));
                // list[0] is serial 1 with code '1', which the test expects to read as
                // IHDEnumOperationResultStatus.NotArranged, compared by enum member rather than by
                // a char cast.
                Assert.Equal(Row(IHDEnumOperationResultStatus.NotArranged, 1, "未安排", "WAP"), Row(list[0].eOperationSResultStatus, list[0].nSerialNo, list[0].strOperationResultStatusName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetOperationScaleList_orders_by_code()
        {
            // Code '2' has serial 1 and code '1' has serial 2, so sorting by code and sorting by
            // serial give different first rows.
            Fill("OPERATION_SCALE_DICT", "SERIAL_NO, OPERATION_SCALE_CODE, OPERATION_SCALE_NAME, INPUT_CODE", "1, '2', '中', 'Z'", "2, '1', '大', 'D'");
            using (ISession s = Db.Open())
            {
                OperationScaleDictRules rules = new OperationScaleDictRules(new OperationScaleDictDAO(s));
                rules.SetValidate(new OperationScaleDictValidate());
                IHDOperationScaleList list = new IHDOperationScaleList();
                Assert.Equal(2, rules.GetOperationScaleList(ref list));
                // list[0] has code '1' and serial 2, so the list is sorted by scale code.
                Assert.Equal(Row('1', 2, "大", "D"), Row((char)list[0].eOperationScale.Value, list[0].nSerialNo, list[0].strOperationScaleName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetNoteonOperation_gives_each_note_once()
        {
            // Two patients share the note 禁食, one note is null and one is 备血.
            Fill("OPERATION_SCHEDULE", "PATIENT_ID, VISIT_ID, SCHEDULE_ID, NOTES_ON_OPERATION",
                "'P1', 1, 1, '禁食'", "'P2', 1, 1, '禁食'", "'P3', 1, 1, null", "'P4', 1, 1, '备血'");
            using (ISession s = Db.Open())
            {
                OperationScheduleRules rules = new OperationScheduleRules(new OperationScheduleDAO(s));
                rules.SetValidate(new OperationScheduleValidate());
                List<string> list = new List<string>();
                // Four rows give 2 notes: the repeated 禁食 is returned once and the null note is
                // dropped.
                Assert.Equal(2, rules.GetNoteonOperation(ref list));
                // The order of the notes is not asserted, so the test sorts them before comparing.
                Assert.Equal(new[] { "备血", "禁食" }, list.OrderBy(n => n));
            }
        }

        [Fact]
        public void GetOtherExamClassList_reads_each_class()
        {
            Fill("OTHER_EXAM_CLASS_DICT", "SERIAL_NO, OTHER_CLASS_CODE, OTHER_CLASS_NAME, INPUT_CODE", "1, 'E', '心电图', 'XDT'");
            using (ISession s = Db.Open())
            {
                OtherExamClassDictRules rules = new OtherExamClassDictRules(new OtherExamClassDictDAO(s));
                rules.SetValidate(new OtherExamClassDictValidate());
                IHDOtherExamClassDictList list = new IHDOtherExamClassDictList();
                Assert.Equal(1, rules.GetOtherExamClassList(ref list));
                Assert.Equal(Row('E', 1, "心电图", "XDT"), Row(list[0].chOtherClassCode, list[0].nSerialNo, list[0].strOtherClassName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetPatClassList_reads_each_class()
        {
            Fill("PATIENT_CLASS_DICT", "SERIAL_NO, PATIENT_CLASS_CODE, PATIENT_CLASS_NAME, INPUT_CODE", "1, '1', '普通', 'PT'");
            using (ISession s = Db.Open())
            {
                PatientClassDictRules rules = new PatientClassDictRules(new PatientClassDictDAO(s));
                rules.SetValidate(new PatientClassDictValidate());
                IHDPatClassList list = new IHDPatClassList();
                Assert.Equal(1, rules.GetPatClassList(ref list));
                Assert.Equal(Row('1', 1, "普通", "PT"), Row(list[0].chPatClass, list[0].nSerialNo, list[0].strPatClassName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetPatStatusChgList_reads_the_code_as_the_enum()
        {
            Fill("PATIENT_STATUS_CHG_DICT", "SERIAL_NO, PATIENT_STATUS_CHG_CODE, PATIENT_STATUS_CHG_NAME, INPUT_CODE", "1, '1', '病危', 'BW'");
            using (ISession s = Db.Open())
            {
                PatientStatusChgDictRules rules = new PatientStatusChgDictRules(new PatientStatusChgDictDAO(s));
                rules.SetValidate(new PatientStatusChgDictValidate());
                IHDPatStatusChgList list = new IHDPatStatusChgList();
                Assert.Equal(1, rules.GetPatStatusChgList(ref list));
                Assert.Equal(Row('1', 1, "病危", "BW"), Row((char)list[0].ePatStatusChgCode.Value, list[0].nSerialNo, list[0].strPatStatusChgName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetPerfromFreqList_reads_each_frequency()
        {
            Fill("PERFORM_FREQ_DICT", "SERIAL_NO, FREQ_DESC, FREQ_COUNTER, FREQ_INTERVAL, FREQ_INTERVAL_UNITS", "1, 'BID', 2, 1, '日'");
            using (ISession s = Db.Open())
            {
                PerformFreqDictRules rules = new PerformFreqDictRules(new PerformFreqDictDAO(s));
                rules.SetValidate(new PerformFreqDictValidate());
                IHDPerformFreqList list = new IHDPerformFreqList();
                Assert.Equal(1, rules.GetPerfromFreqList(ref list));
                // FREQ_COUNTER 2 and FREQ_INTERVAL 1 are ints, while the interval unit 日 is a
                // string.
                Assert.Equal(Row(1, "BID", 2, 1, "日"), Row(list[0].nSerialNo, list[0].strFreqDesc, list[0].nFreqCounter, list[0].nFreqInterval, list[0].strFreqIntervalUnits));
            }
        }

        [Fact]
        public void GetPriceItemNameInputCode_gives_the_input_code_or_0()
        {
            // The same item name 青霉素 appears under classes A and B with different input codes, so
            // the class has to decide between them.
            Fill("PRICE_ITEM_NAME_DICT", "ITEM_CLASS, ITEM_NAME, INPUT_CODE", "'A', '青霉素', 'QMS'", "'B', '青霉素', 'X'");
            using (ISession s = Db.Open())
            {
                PriceItemNameDictRules rules = new PriceItemNameDictRules(new PriceItemNameDictDAO(s));
                rules.SetValidate(new PriceItemNameDictValidate());
                string str = null;
                // Class A selects QMS; the class B row would have given X.
                Assert.Equal(1, rules.GetPriceItemNameInputCode("A", "青霉素", ref str));
                Assert.Equal("QMS", str);
                Assert.Equal(0, rules.GetPriceItemNameInputCode("A", "头孢", ref str));
                // str held QMS from the hit before, so this null shows that a miss clears the ref,
                // as GetAreaNameByCode does.
                Assert.Null(str);
            }
        }

        [Fact]
        public void GetPrintNotice_gives_the_notice_of_an_item_and_type()
        {
            // One item has two notice types, so the type has to decide which content comes back.
            Fill("PRINT_NOTICE", "ITEM, NOTICE_TYPE, CONTENT", "'CT', '检查须知', '请空腹'", "'CT', '术前谈话', '谈话记录'");
            using (ISession s = Db.Open())
            {
                PrintNoticeRules rules = new PrintNoticeRules(new PrintNoticeDAO(s));
                rules.SetValidate(new PrintNoticeValidate());
                string str = null;
                Assert.Equal(1, rules.GetPrintNotice("CT", "检查须知", ref str));
                Assert.Equal("请空腹", str);
                // An unknown item returns 0; what str holds afterwards is not checked.
                Assert.Equal(0, rules.GetPrintNotice("MR", "检查须知", ref str));
            }
        }

        [Fact]
        public void GetReckItemClassDictList_reads_each_class()
        {
            Fill("RECK_ITEM_CLASS_DICT", "SERIAL_NO, CLASS_CODE, CLASS_NAME, INPUT_CODE", "1, '01', '西药费', 'XYF'");
            using (ISession s = Db.Open())
            {
                ReckItemClassDictRules rules = new ReckItemClassDictRules(new ReckItemClassDictDAO(s));
                rules.SetValidate(new ReckItemClassDictValidate());
                IHDReckItemClassDictInfoList list = new IHDReckItemClassDictInfoList();
                Assert.Equal(1, rules.GetReckItemClassDictList(ref list));
                Assert.Equal(Row(1, "01", "西药费", "XYF"), Row(list[0].nSerialNo, list[0].strClassCode, list[0].strClassName, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetSexList_reads_each_sex_and_rejects_a_null_list()
        {
            Fill("SEX_DICT", "SERIAL_NO, SEX_CODE, SEX_NAME, INPUT_CODE", "1, '1', '男', 'N'");
            using (ISession s = Db.Open())
            {
                SexDictRules rules = new SexDictRules(new SexDictDAO(s));
                rules.SetValidate(new SexDictValidate());
                IHDSexList list = new IHDSexList();
                Assert.Equal(1, rules.GetSexList(ref list));
                Assert.Equal(Row(1, "1", "男", "N"), Row(list[0].nSerialNo, list[0].strSexCode, list[0].strSexName, list[0].strInputCode));
                // The list query that accepted a filled list now gets null. It throws
                // CIHDDBInvalidParamExp, whereas GetHospToMIList above filled a null ref.
                list = null;
                Assert.Throws<CIHDDBInvalidParamExp>(() => rules.GetSexList(ref list));
            }
        }

        [Fact]
        public void GetIsolationIndicatorList_orders_by_code_and_reads_it_as_the_enum()
        {
            // Code '2' has serial 1 and code '1' has serial 2, so a sort by code puts the second
            // row first.
            Fill("ISOLATION_INDICATOR_DICT", "SERIAL_NO, ISOLATION_INDICATOR_CODE, ISOLATION_INDICATOR_NAME", "1, '2', '乙类'", "2, '1', '甲类'");
            using (ISession s = Db.Open())
            {
                IsolationIndicatorDictRules rules = new IsolationIndicatorDictRules(new IsolationIndicatorDictDAO(s));
                rules.SetValidate(new IsolationIndicatorDictValidate());
                IHDIsolationIndicatorList list = new IHDIsolationIndicatorList();
                Assert.Equal(2, rules.GetIsolationIndicatorList(ref list));
                // The isolation enum is cast to int and gives 1, so this enum's values are plain
                // numbers, unlike the char-valued enums where the same cast goes to char.
                Assert.Equal(Row(1, 2, "甲类"), Row((int)list[0].eIsolationIndicator.Value, list[0].nSerialNo, list[0].strIsolationIndicatorName));
            }
        }

        [Fact]
        public void GetTreatingResultList_reads_each_result()
        {
            Fill("TREATING_RESULT_DICT", "SERIAL_NO, TREATING_RESULT_CODE, TREATING_RESULT_NAME, INPUT_CODE", "1, '1', '治愈', 'ZY'");
            using (ISession s = Db.Open())
            {
                TreatingResultDictRules rules = new TreatingResultDictRules(new TreatingResultDictDAO(s));
                rules.SetValidate(new TreatingResultDictValidate());
                IHDTreatingResultList list = new IHDTreatingResultList();
                Assert.Equal(1, rules.GetTreatingResultList(ref list));
                Assert.Equal(Row(1, "治愈", '1', "ZY"), Row(list[0].nSerialNO, list[0].strTreatingResultName, list[0].chTreatingResultCode, list[0].strInputCode));
            }
        }

        [Fact]
        public void GetWoundGradeList_reads_each_grade()
        {
            Fill("WOUND_GRADE_DICT", "SERIAL_NO, WOUND_GRADE_CODE, WOUND_GRADE_NAME, INPUT_CODE", "1, '1', 'I类', 'YL'");
            using (ISession s = Db.Open())
            {
                WoundGradeDictRules rules = new WoundGradeDictRules(new WoundGradeDictDAO(s));
                rules.SetValidate(new WoundGradeDictValidate());
                IHDWoundGradeList list = new IHDWoundGradeList();
                Assert.Equal(1, rules.GetWoundGradeList(ref list));
                Assert.Equal(Row(1, '1', "I类", "YL"), Row(list[0].nSerialNO, list[0].chWoundGradeCode, list[0].strWoundGradeName, list[0].strInputCode));
            }
        }

        // The DAOs that no rules class names: their callers write the query.

        [Fact]
        public void AnaesthesiaDictDAO_reads_serial_name_code_and_input_code()
        {
            // The DAO runs the HQL it is given, which names mapped properties rather than columns.
            // The four selected values land by position in the serial, name, code and input code
            // of each item.
            Fill("ANAESTHESIA_DICT", "SERIAL_NO, ANAESTHESIA_CODE, ANAESTHESIA_NAME, INPUT_CODE", "1, '1', '全麻', 'QM'");
            using (ISession s = Db.Open())
            {
                IHDAnaesthesiaList list = new IHDAnaesthesiaList();
                // The returned 1 is the number of rows read.
                Assert.Equal(1, new AnaesthesiaDictDAO(s).Load("select t.SerialNo, t.AnaesthesiaName, t.AnaesthesiaCode, t.InputCode from AnaesthesiaDict t", ref list));
                // The second selected value is the name and the third the code, matching
                // strAnaesthesiaName and chAnaesthesiaCode. Reordering the select would put values
                // into the wrong properties.
                Assert.Equal(Row(1, "全麻", '1', "QM"), Row(list[0].nSerialNO, list[0].strAnaesthesiaName, list[0].chAnaesthesiaCode, list[0].strInputCode));
            }
        }

        [Fact]
        public void BillUnitsDictDAO_reads_whole_entities()
        {
            Fill("BILL_UNITS_DICT", "SERIAL_NO, BILL_UNITS_CODE, BILL_UNITS_NAME, INPUT_CODE", "1, '01', '次', 'C'");
            using (ISession s = Db.Open())
            {
                IHBillUnitsList list = new IHBillUnitsList();
                // A plain "from" query loads whole BillUnitsDict entities, and each one is copied
                // into the list's item fields.
                Assert.Equal(1, new BillUnitsDictDAO(s).Load("from BillUnitsDict t", ref list));
                Assert.Equal(Row(1, "01", "次", "C"), Row(list[0].nSerialNo, list[0].strBillUnitsCode, list[0].strBillUnitsName, list[0].strInputCode));
            }
        }

        [Fact]
        public void ClinicVsChargeDAO_reads_the_eight_columns_by_position()
        {
            // The clinic item class, clinic item code and charge item number form the entity's
            // composite Id, which is why the select below reaches them through t.Id.
            Fill("CLINIC_VS_CHARGE", "CLINIC_ITEM_CLASS, CLINIC_ITEM_CODE, CHARGE_ITEM_NO, CHARGE_ITEM_CLASS, AMOUNT, CHARGE_ITEM_CODE, CHARGE_ITEM_SPEC, UNITS",
                "'D', 'CT01', 1, 'D', 2, 'F01', '64排', '次'");
            using (ISession s = Db.Open())
            {
                IHDRISClinicVSChargeList list = new IHDRISClinicVSChargeList();
                // The eight values are taken by position: charge class, charge item number, clinic
                // class, amount, charge code, spec, clinic code, units. The expected Row on the
                // next lines follows that same order.
                Assert.Equal(1, new ClinicVsChargeDAO(s).Load("select t.ChargeItemClass, t.Id.ChargeItemNo, t.Id.ClinicItemClass, t.Amount, t.ChargeItemCode, "
                    + "t.ChargeItemSpec, t.Id.ClinicItemCode, t.Units from ClinicVsCharge t", ref list));
                IHDRISClinicVSCharge x = list[0];
                Assert.Equal(Row('D', 1, 'D', 2, "F01", "64排", "CT01", "次"), Row(x.chChargeItemClass, x.nChargeItemNo, x.chClinicClass, x.nAmount,
                    x.strChargeItemCode, x.strChargeItemSpec, x.strClinicItemCode, x.strUnits));
            }
        }

        [Fact]
        public void DiagnosisDictDAO_reads_one_code_or_a_list_of_strings()
        {
            Fill("DIAGNOSIS_DICT", "DIAGNOSIS_CODE, DIAGNOSIS_NAME, INPUT_CODE", "'J18.9', '肺炎', 'FY'", "'E14', '糖尿病', 'TNB'");
            using (ISession s = Db.Open())
            {
                DiagnosisDictDAO dao = new DiagnosisDictDAO(s);
                string str = null;
                // The ref string overload reads a single value: the code of the diagnosis named
                // 肺炎.
                Assert.Equal(1, dao.Load("select t.DiagnosisCode from DiagnosisDict t where t.DiagnosisName = '肺炎'", ref str));
                Assert.Equal("J18.9", str);
                List<string> list = new List<string>();
                // The ref list overload collects one string per row in the query's own order.
                Assert.Equal(2, dao.Load("select t.DiagnosisName from DiagnosisDict t order by t.DiagnosisCode", ref list));
                // Ordering by code puts E14 before J18.9, so 糖尿病 comes first.
                Assert.Equal(new[] { "糖尿病", "肺炎" }, list);
            }
        }

        [Fact]
        public void DiagnosisTypeDictDAO_reads_the_code_as_the_enum()
        {
            Fill("DIAGNOSIS_TYPE_DICT", "SERIAL_NO, DIAGNOSIS_TYPE_CODE, DIAGNOSIS_TYPE_NAME, INPUT_CODE", "1, 'A', '门诊诊断', 'MZZD'");
            using (ISession s = Db.Open())
            {
                IHDDiagnosisTypeList list = new IHDDiagnosisTypeList();
                // The diagnosis type is read as an enum whose char value is the code 'A'.
                Assert.Equal(1, new DiagnosisTypeDictDAO(s).Load("from DiagnosisTypeDict t", ref list));
                Assert.Equal(Row('A', 1, "门诊诊断", "MZZD"), Row((char)list[0].eDiagnosisType.Value, list[0].nSerialNo, list[0].strDiagnosisTypeName, list[0].strInputCode));
            }
        }

        [Fact]
        public void HealRules_reads_serial_code_name_and_input_code()
        {
            Fill("HEAL_DICT", "SERIAL_NO, HEAL_CODE, HEAL_NAME, INPUT_CODE", "1, '甲', '甲级愈合', 'JJYH'");
            using (ISession s = Db.Open())
            {
                HealRules rules = new HealRules(new HealDictDAO(s));
                rules.SetValidate(new HealDictValidate());
                IHDHealList list = new IHDHealList();
                Assert.Equal(1, rules.GetHealList(ref list));
                // HEAL_CODE 甲 is a single Chinese character and reads into the char property
                // chHealCode.
                Assert.Equal(Row(1, '甲', "甲级愈合", "JJYH"), Row(list[0].nSerialNO, list[0].chHealCode, list[0].strHealName, list[0].strInputCode));
            }
        }

        [Fact]
        public void PatAdmConditionRules_reads_the_code_as_the_enum()
        {
            Fill("PAT_ADM_CONDITION_DICT", "SERIAL_NO, PAT_CONDITION_CODE, PAT_CONDITION_NAME, INPUT_CODE", "1, '1', '危', 'W'");
            using (ISession s = Db.Open())
            {
                PatAdmConditionRules rules = new PatAdmConditionRules(new PatAdmConditionDictDAO(s));
                rules.SetValidate(new PatAdmConditionDictValidate());
                IHDPatAdmConditionList list = new IHDPatAdmConditionList();
                Assert.Equal(1, rules.GetPatAdmConditionList(ref list));
                // The condition name from PAT_CONDITION_NAME is read into strPatientStatusName,
                // and the code '1' into the enum ePatAdmCondition.
                Assert.Equal(Row('1', 1, "危", "W"), Row((char)list[0].ePatAdmCondition.Value, list[0].nSerialNo, list[0].strPatientStatusName, list[0].strInputCode));
            }
        }

        [Fact]
        public void PatientStatusDictDAO_reads_the_code_as_the_enum()
        {
            Fill("PATIENT_STATUS_DICT", "SERIAL_NO, PATIENT_STATUS_CODE, PATIENT_STATUS_NAME, INPUT_CODE", "1, '0', '在院', 'ZY'");
            using (ISession s = Db.Open())
            {
                IHDPatientStatusList list = new IHDPatientStatusList();
                Assert.Equal(1, new PatientStatusDictDAO(s).Load("from PatientStatusDict t", ref list));
                // The status code '0' reads back through the enum as the char '0'.
                Assert.Equal(Row('0', 1, "在院", "ZY"), Row((char)list[0].ePatientStatusCode.Value, list[0].nSerialNo, list[0].strPatientStatusName, list[0].strInputCode));
            }
        }

        [Fact]
        public void SyncflagDAO_reads_the_flag_and_stops_it()
        {
            // One application row, with its flag set to 1.
            Fill("SYNCFLAG", "APP_NAME, EMR_RIS_FLAG", "'EMR', 1");
            using (ISession s = Db.Open())
            {
                SyncflagDAO dao = new SyncflagDAO(s);
                int n = 0;
                // Load takes native SQL, naming the table and columns as the database does.
                dao.Load("select EMR_RIS_FLAG from SYNCFLAG where APP_NAME = 'EMR'", ref n);
                Assert.Equal(1, n);
                // STOPEMRRISFlag takes HQL instead, naming the mapped entity Syncflag and its
                // properties. It is expected to return 1 for the one EMR row it sets to 0.
                Assert.Equal(1, dao.STOPEMRRISFlag("update Syncflag set EmrRisFlag = 0 where AppName = 'EMR'"));
                // Reading again through the same DAO and session gives 0, so the update can be
                // seen by the next native select without a new session.
                dao.Load("select EMR_RIS_FLAG from SYNCFLAG where APP_NAME = 'EMR'", ref n);
                Assert.Equal(0, n);
            }
        }
    }
}
