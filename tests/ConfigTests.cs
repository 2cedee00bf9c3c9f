/*
 * Each fact seeds only the tables it reads with Fill, opens an NHibernate session through Db.Open,
 * hands a rules object built over its DAO to Rules together with its validator, and asserts the
 * returned count along with what the rules copied into the list or ref arguments. Expected values
 * are often one string joined from several fields, so a single assertion checks every mapped
 * column of a row. FillDepts, FillClinicItems and FillGroups share fixtures between facts,
 * FillGroups building on FillDepts. Some writing facts read the stored result back with Scalar
 * after the session is gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataDeal.IHDConfigAdmin;
using DataDeal.IHDConfigAdmin.BillRules;
using DataDeal.LANNEVELConfigAdmin;
using EMRS.DataModel;
using NHibernate;
using Xunit;
using static DataDeal.Tests.Db;

namespace DataDeal.Tests
{
    /// <summary>
    /// Configuration: the jobs of IHDConfigAdmin and LANNEVELConfigAdmin, each on rows that
    /// its test inserts.
    /// </summary>
    public class ConfigTests
    {
        /// <summary>
        /// Empties the table and inserts the rows, each the values of the columns named.
        /// </summary>
        private static void FillDepts()
        {
            // D1 and D2 are departments and W1 is a ward code given its own DEPT_DICT row, so ward
            // codes resolve to the name '一病区' in the group and care-department facts; only D2 has
            // INTERNAL_OR_SERGERY 1.
            Fill("DEPT_DICT", "DEPT_CODE, DEPT_NAME, INPUT_CODE, CLINIC_ATTR, OUTP_OR_INP, INTERNAL_OR_SERGERY",
                "'D1', '内科', 'NK', 0, 1, 0", "'D2', '外科', 'WK', 0, 1, 1", "'W1', '一病区', 'YBQ', 2, 1, 0");
        }

        /// <summary>
        /// Reads APP_UPDATE_INFO rows for an application, optionally narrowed to one role.
        /// </summary>
        [Fact]
        public void GetUpdateInfo_reads_an_applications_notes_for_a_role()
        {
            Fill("APP_UPDATE_INFO", "APP_NAME, USER_ROLE, UPDATE_INFO", "'EMR', 1, '修复打印'", "'EMR', 2, '新增模板'", "'NURSE', 1, '其他'");
            using (ISession s = Db.Open())
            {
                AppUpdateInfoRules rules = Rules(new AppUpdateInfoRules(new AppUpdateInfoDAO(s)), new AppUpdateInfoValidate());
                IHDAppUpdateInfoList list = new IHDAppUpdateInfoList();
                // Without a role both EMR rows match and the NURSE row does not.
                Assert.Equal(2, rules.GetUpdateInfo(new IHDAppUpdateInfoQry { strAppName = "EMR" }, ref list));
                // Role 2 leaves one row; the list passed by ref is reused from the previous call.
                Assert.Equal(1, rules.GetUpdateInfo(new IHDAppUpdateInfoQry { strAppName = "EMR", eRoleClass = (IHDEnumRoleClass)2 }, ref list));
                // The role enum is cast back to int, so the stored USER_ROLE 2 appears as 2 in the
                // joined string.
                Assert.Equal("EMR 2 新增模板", string.Join(" ", list[0].strAppName, (int)list[0].eRoleClass, list[0].strUpdateInfo));
            }
        }

        /// <summary>
        /// Picks the newest version whose start time has passed and whose update code, where it has
        /// one, is among those given.
        /// </summary>
        [Fact]
        public void GetNewVer_gives_the_newest_started_version_without_an_update_code()
        {
            // 1.1 and 1.2 have started, 1.3 starts in the future, and 2.0 has started but carries
            // the update code X1.
            Fill("APP_UPDATE", "APP_NAME, VERSION, PACKAGE_PATH, UPDATE_STARTTIME, UPDATE_CODE, UPDATE_LEVEL",
                "'EMR', '1.1', 'p11', to_date('2020-01-01', 'yyyy-mm-dd'), null, 0", "'EMR', '1.2', 'p12', to_date('2021-01-01', 'yyyy-mm-dd'), null, 0",
                "'EMR', '1.3', 'p13', to_date('2099-01-01', 'yyyy-mm-dd'), null, 0", "'EMR', '2.0', 'p20', to_date('2021-06-01', 'yyyy-mm-dd'), 'X1', 0");
            using (ISession s = Db.Open())
            {
                AppUpdateRules rules = Rules(new AppUpdateRules(new AppUpdateDAO(s)), new AppUpdateValidate());
                string strVer = null, strPath = null;
                // With no codes the answer is 1.2: 1.3 has not started and 2.0 needs X1; the
                // package path comes back with the version.
                Assert.Equal(1, rules.GetNewVer("EMR", new List<string>(), ref strVer, ref strPath));
                Assert.Equal("1.2 p12", strVer + " " + strPath);
                // An application with no rows returns 0, and a null code list is accepted.
                Assert.Equal(0, rules.GetNewVer("NURSE", null, ref strVer, ref strPath));
                // Supplying X1 admits 2.0, which is then returned in place of 1.2.
                Assert.Equal(1, rules.GetNewVer("EMR", new List<string> { "X1" }, ref strVer, ref strPath));
                Assert.Equal("2.0 p20", strVer + " " + strPath);
            }
        }

        /// <summary>
        /// Maps a department to its ward and a ward to its departments through DEPT_VS_WARD.
        /// </summary>
        [Fact]
        public void DeptVsWardRules_maps_departments_and_wards_both_ways()
        {
            Fill("DEPT_VS_WARD", "DEPT_CODE, WARD_CODE", "'D1', 'W1'", "'D2', 'W1'", "'D3', 'W2'");
            using (ISession s = Db.Open())
            {
                DeptVsWardRules rules = Rules(new DeptVsWardRules(new DeptVsWardDAO(s)), new DeptVsWardValidate());
                string strWard = null;
                // D3 has one ward, W2.
                Assert.Equal(1, rules.GetWardCodeByDeptCode("D3", ref strWard));
                Assert.Equal("W2", strWard);
                IHDStrGroupCodeList list = new IHDStrGroupCodeList();
                // W1 serves D1 and D2; they are sorted before comparing because the return order
                // is not asserted.
                Assert.Equal(2, rules.GetDeptCodeByWardCode("W1", ref list));
                Assert.Equal(new[] { "D1", "D2" }, list.OrderBy(x => x));
            }
        }

        /// <summary>
        /// Lists SPECIMAN_DICT rows, all of them or one department's, ordered by SERIAL_NO.
        /// </summary>
        [Fact]
        public void GetSpecimanList_filters_by_department_and_orders_by_serial()
        {
            // Serial 2 is inserted before serial 1, so finding serial 1 first shows the rules sort
            // rather than keep insertion order.
            Fill("SPECIMAN_DICT", "SERIAL_NO, SPECIMAN_CODE, SPECIMAN_NAME, INPUT_CODE, DEPT_CODE",
                "2, 'S2', '尿', 'N', 'D1'", "1, 'S1', '血', 'X', 'D1'", "3, 'S3', '痰', 'T', 'D2'");
            using (ISession s = Db.Open())
            {
                SpecimanDictRules rules = Rules(new SpecimanDictRules(new SpecimanDictDAO(s)), new SpecimanDictValidate());
                IHDSpecimanList list = new IHDSpecimanList();
                // An empty query returns every row.
                Assert.Equal(3, rules.GetSpecimanList(new IHDSpecimanQry(), ref list));
                Assert.Equal(2, rules.GetSpecimanList(new IHDSpecimanQry { strDeptCode = "D1" }, ref list));
                // The D1 filter drops S3; index 0 is serial 1, and the join checks all five mapped
                // fields.
                Assert.Equal("1 S1 血 X D1", string.Join(" ", list[0].nSerialNo, list[0].strSpecimanCode, list[0].strSpecimanName, list[0].strInputCode, list[0].strDeptCode));
            }
        }

        /// <summary>
        /// Reports whether CARE_PERFORM_DEPT_DICT lists a department and how many rows it has.
        /// </summary>
        [Fact]
        public void ExistCareDept_counts_the_departments_rows()
        {
            Fill("CARE_PERFORM_DEPT_DICT", "PERFORM_DEPT", "'D1'");
            using (ISession s = Db.Open())
            {
                CarePerformDeptDictRules rules = Rules(new CarePerformDeptDictRules(new CarePerformDeptDictDAO(s)), new CarePerformDeptDictValidate());
                // Starts at -1 so the assertions show the call writes the count in both the found
                // and the not-found case.
                int nCount = -1;
                Assert.Equal(1, rules.ExistCareDept("D1", ref nCount));
                Assert.Equal(1, nCount);
                // An absent department returns 0 and also sets the count to 0.
                Assert.Equal(0, rules.ExistCareDept("D9", ref nCount));
                Assert.Equal(0, nCount);
            }
        }

        /// <summary>
        /// Lists the CHARGE_TYPE values paired with an identity in CHARGE_TYPE_VS_IDENTITY.
        /// </summary>
        [Fact]
        public void GetChargeTypeByIdentity_lists_the_charge_types_of_an_identity()
        {
            Fill("CHARGE_TYPE_VS_IDENTITY", "CHARGE_TYPE, IDENTITY", "'自费', '地方'", "'全自费', '地方'", "'公费', '军人'");
            using (ISession s = Db.Open())
            {
                ChargeTypeVsIdentityRules rules = Rules(new ChargeTypeVsIdentityRules(new ChargeTypeVsIdentityDAO(s)), new ChargeTypeVsIdentityValidate());
                List<string> list = new List<string>();
                // '地方' has two charge types and the '军人' row is left out; they are sorted before
                // comparing since the order is not asserted.
                Assert.Equal(2, rules.GetChargeTypeByIdentity("地方", ref list));
                Assert.Equal(new[] { "全自费", "自费" }, list.OrderBy(x => x));
            }
        }

        /// <summary>
        /// Shared CLINIC_ITEM_NAME_DICT fixture: three standard items with STD_INDICATOR 1 in
        /// classes C and D, and C09, a non-standard item whose input code starts with '*'.
        /// </summary>
        private static void FillClinicItems()
        {
            Fill("CLINIC_ITEM_NAME_DICT", "ITEM_CLASS, ITEM_NAME, ITEM_CODE, STD_INDICATOR, INPUT_CODE",
                "'C', '血常规', 'C01', 1, 'XCG'", "'C', '尿常规', 'C02', 1, 'NCG'", "'D', '胸片', 'D01', 1, 'XP'", "'C', '旧血常规', 'C09', 0, '*XCG'");
        }

        /// <summary>
        /// Filters clinic items by a class list and the standard indicator, or by input code, item
        /// code and name.
        /// </summary>
        [Fact]
        public void ClinicItemNameDictRules_GetClinicItemList_filters_by_class_indicator_and_codes()
        {
            FillClinicItems();
            using (ISession s = Db.Open())
            {
                ClinicItemNameDictRules rules = Rules(new ClinicItemNameDictRules(new ClinicItemNameDictDAO(s)), new ClinicItemNameDictValidate());
                // The query asks for standard items; class C is added to its class list after
                // construction.
                IHDClinicItemQry qry = new IHDClinicItemQry { eStdIndicator = (IHDEnumStdIndicator)1 };
                qry.eListClinicItemClass.Add((IHDEnumClinicItemClass)'C');
                IHDClinicItemList list = new IHDClinicItemList();
                // C01 and C02 match, while D01 has the wrong class and C09 indicator 0; the test
                // expects C02 first.
                Assert.Equal(2, rules.GetClinicItemList(qry, ref list));
                // Casting the class enum to char and the indicator to int gives back the stored
                // 'C' and 1.
                Assert.Equal("C 1 C02 尿常规 NCG", string.Join(" ", (char)list[0].eClinicItemClass, (int)list[0].eStdIndicator, list[0].strItemCode, list[0].strItemName, list[0].strInputCode));
                list = new IHDClinicItemList();
                // Input code, item code and name together match only C01.
                Assert.Equal(1, rules.GetClinicItemList(new IHDClinicItemQry { strInputCode = "XCG", strItemCode = "C01", strItemName = "血常规" }, ref list));
            }
        }

        /// <summary>
        /// Reads CURRENT_PRICE_LIST by class and code, by spec, as one item, and as current prices.
        /// </summary>
        [Fact]
        public void CurrentPriceListRules_reads_prices_by_class_code_spec_and_units()
        {
            // Class A code C1 has two specs priced 2.5 and 4; A C2 has no spec or units; B C1 has
            // its own row.
            Fill("CURRENT_PRICE_LIST", "ITEM_CLASS, ITEM_CODE, ITEM_SPEC, UNITS, PRICE",
                "'A', 'C1', '10ml', '支', 2.5", "'A', 'C1', '20ml', '支', 4", "'A', 'C2', null, null, 1", "'B', 'C1', '10ml', '次', 9");
            using (ISession s = Db.Open())
            {
                CurrentPriceListRules rules = Rules(new CurrentPriceListRules(new CurrentPriceListDAO(s)), new CurrentPriceListValidate());
                IHDPriceItemList list = new IHDPriceItemList();
                // Both A C1 rows come back, summing 2.5 + 4 = 6.5.
                Assert.Equal(2, rules.GetPriceItemList(IHDEnumChargeItemClass.A, "C1", ref list));
                Assert.Equal(6.5, list.Sum(x => x.dPrice));
                IHDPriceItemQry qry = new IHDPriceItemQry { eChargeItemClass = IHDEnumChargeItemClass.A, strItemCode = "C1", strItemSpec = "20ml" };
                // Adding spec 20ml leaves only the row priced 4.
                Assert.Equal(1, rules.GetPriceItemListBySpec(qry, ref list));
                Assert.Equal("A C1 20ml 支 4", string.Join(" ", (char)list[0].eChargeItemClass, list[0].strItemCode, list[0].strItemSpec, list[0].strUnits, list[0].dPrice));
                IHDPriceItem item = new IHDPriceItem();
                // The stored C2 row has null spec and units, yet the test expects it to match a
                // query naming 5ml and '瓶' and to give price 1.
                qry = new IHDPriceItemQry { eChargeItemClass = IHDEnumChargeItemClass.A, strItemCode = "C2", strItemSpec = "5ml", strItemUnits = "瓶" };
                Assert.Equal(1, rules.GetPriceItem(qry, ref item));
                Assert.Equal(1, item.dPrice);
                // No C9 row exists, so the call returns 0; the query object is reused with only
                // the code changed.
                qry.strItemCode = "C9";
                Assert.Equal(0, rules.GetPriceItem(qry, ref item));
                IHDChargeItemPriceList prices = new IHDChargeItemPriceList();
                // The class B row is returned on its own, with its spec and units checked but not
                // its price.
                Assert.Equal(1, rules.GetCurrentPrice(IHDEnumChargeItemClass.B, "C1", ref prices));
                Assert.Equal("B C1 10ml 次", string.Join(" ", (char)prices[0].eChargeItemClass, prices[0].strItemCode, prices[0].strItemSpec, prices[0].strUnits));
            }
        }

        /// <summary>
        /// Lists EXAM_CLASS_DICT rows.
        /// </summary>
        [Fact]
        public void GetExamClassList_lists_the_exam_classes()
        {
            Fill("EXAM_CLASS_DICT", "SERIAL_NO, EXAM_CLASS_CODE, EXAM_CLASS_NAME, INPUT_CODE", "1, '01', '超声', 'CS'", "2, '02', '放射', 'FS'");
            using (ISession s = Db.Open())
            {
                IHDExamClassList classes = new IHDExamClassList();
                Assert.Equal(2, Rules(new ExamClassDictRules(new ExamClassDictDAO(s)), new ExamClassDictValidate()).GetExamClassList(ref classes));
                // Single throws if code '01' is missing or repeated, so this also checks the class
                // appears once.
                IHDExamClass cls = classes.Single(x => x.strExamClassCode == "01");
                Assert.Equal("1 超声 CS", string.Join(" ", cls.nSerialNo, cls.strExamClassName, cls.strInputCode));
            }
        }

        /// <summary>
        /// Lists the EXAM_SUBCLASS_DICT rows under one class name.
        /// </summary>
        [Fact]
        public void GetExamSubClassList_lists_the_subclasses_of_a_class()
        {
            Fill("EXAM_SUBCLASS_DICT", "EXAM_CLASS_NAME, EXAM_SUBCLASS_NAME, SERIAL_NO, INPUT_CODE", "'超声', '腹部', 1, 'FB'", "'超声', '心脏', 2, 'XZ'", "'放射', '胸部', 1, 'XB'");
            using (ISession s = Db.Open())
            {
                IHDExamSubClassList subs = new IHDExamSubClassList();
                // Two subclasses belong to '超声'; the '放射' row does not.
                Assert.Equal(2, Rules(new ExamSubclassDictRules(new ExamSubclassDictDAO(s)), new ExamSubclassDictValidate()).GetExamSubClassList("超声", ref subs));
                IHDExamSubClass sub = subs.Single(x => x.nSerialNo == 2);
                Assert.Equal("超声 心脏 XZ", string.Join(" ", sub.strExamClassName, sub.strExamSubClassName, sub.strInputCode));
            }
        }

        /// <summary>
        /// Returns a department's clinics that are scheduled on the current day of the week.
        /// </summary>
        [Fact]
        public void GetClinicIndexInfo_gives_the_departments_clinics_of_todays_weekday()
        {
            Fill("CLINIC_INDEX", "CLINIC_LABEL, CLINIC_DEPT", "'内科普通', 'D1'", "'外科普通', 'D2'");
            Fill("CLINIC_SCHEDULE", "CLINIC_LABEL, DAY_OF_WEEK, TIME_DESC",
                Enumerable.Range(1, 7).Select(d => "'内科普通', '" + d + "', '星期" + d + "'").Concat(new[] { "'外科普通', '1', '上午'" }).ToArray());
            using (ISession s = Db.Open())
            {
                IHDClinicIndexRules rules = Rules(new IHDClinicIndexRules(new IHDClinicIndexDAO(s)), new IHDClinicIndexValidate());
                IHDClinicIndexList list = new IHDClinicIndexList();
                // D1 has one clinic, and one of its schedule rows is today's.
                Assert.Equal(1, rules.GetClinicIndexInfo("D1", ref list));
                // Oracle's 'D' counts the days of the week from Sunday, 1.
                Assert.Equal("内科普通 D1 星期" + ((int)DateTime.Now.DayOfWeek + 1), string.Join(" ", list[0].strClinicLabel, list[0].strClinicDept, list[0].strTimeDesc));
            }
        }

        /// <summary>
        /// Pairs CLINIC_ITEM_NAME_DICT items with the DOC_ORDER_TEMP orders whose text names them.
        /// </summary>
        [Fact]
        public void IHDClinicItemRules_pairs_clinic_items_with_the_orders_that_name_them()
        {
            FillClinicItems();
            // The orders name '尿常规' (the standard C02), '旧血常规' (C09, with STD_INDICATOR 0) and
            // '阿司匹林', which names no item.
            Fill("DOC_ORDER_TEMP", "PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, ORDER_TEXT",
                "'P1', 1, 3, 1, '尿常规'", "'P1', 1, 4, 1, '旧血常规'", "'P2', 2, 1, 1, '阿司匹林'");
            using (ISession s = Db.Open())
            {
                IHDClinicItemList list = new IHDClinicItemList();
                // One pair is expected, the '尿常规' order with C02; the other two orders give none.
                Assert.Equal(1, Rules(new IHDClinicItemRules(new IHDClinicItemDAO(s)), new IHDClinicItemValidate()).GetClinicItemList(ref list));
                IHDClinicItem item = list[0];
                // Item fields from the dictionary and the order keys from DOC_ORDER_TEMP land on
                // the same IHDClinicItem.
                Assert.Equal("C 1 C02 尿常规 NCG P1 1 3 1", string.Join(" ", (char)item.eClinicItemClass, (int)item.eStdIndicator, item.strItemCode, item.strItemName,
                    item.strInputCode, item.strPatientID, item.nVisitID, item.nOrderNo, item.nOrderSubNo));
            }
        }

        /// <summary>
        /// Lists a clinic item's charge items from CLINIC_VS_CHARGE, named from
        /// PRICE_ITEM_NAME_DICT.
        /// </summary>
        [Fact]
        public void GetClinicVSCharge_gives_the_standard_charge_items_of_a_clinic_item()
        {
            // C01 maps to charge items F1 and F2, C02 to F1 alone.
            Fill("CLINIC_VS_CHARGE", "CLINIC_ITEM_CLASS, CLINIC_ITEM_CODE, CHARGE_ITEM_NO, CHARGE_ITEM_CLASS, CHARGE_ITEM_CODE, CHARGE_ITEM_SPEC, UNITS, AMOUNT",
                "'C', 'C01', 1, 'E', 'F1', '次', '次', 1", "'C', 'C01', 2, 'E', 'F2', '次', '次', 2", "'C', 'C02', 1, 'E', 'F1', '次', '次', 1");
            // F1 has a standard name and a non-standard alias; F2 has only a non-standard name.
            Fill("PRICE_ITEM_NAME_DICT", "ITEM_CLASS, ITEM_NAME, ITEM_CODE, STD_INDICATOR, INPUT_CODE",
                "'E', '血常规检查费', 'F1', 1, 'XCG'", "'E', '血常规别名', 'F1', 0, 'XCGBM'", "'E', '旧检查费', 'F2', 0, 'JJC'");
            using (ISession s = Db.Open())
            {
                IHDClinicVSChargeRules rules = Rules(new IHDClinicVSChargeRules(new IHDClinicVSChargeDAO(s)), new IHDClinicVSChargeValidate());
                IHDClinicVSChargeList list = new IHDClinicVSChargeList();
                // Only F1 comes back for C01, once, with its standard name: F2, whose one name row
                // has STD_INDICATOR 0, is left out, and the alias adds no second F1 row.
                Assert.Equal(1, rules.GetClinicVSCharge((IHDEnumClinicItemClass)'C', "C01", ref list));
                IHDClinicVSCharge c = list[0];
                Assert.Equal("C C01 1 E F1 次 次 1 血常规检查费", string.Join(" ", (char)c.eClinicItemClass, c.strClinicItemCode, c.nChargeItemNo, (char)c.eChargeItemClass,
                    c.strChargeItemCode, c.strChargeItemSpec, c.strUnits, c.nAmount, c.strItemName));
            }
        }

        /// <summary>
        /// Lists the departments that perform exams or lab sheets, own operating rooms, serve a
        /// ward, or do care.
        /// </summary>
        [Fact]
        public void IHDDeptInfoRules_lists_exam_lab_operating_ward_and_care_departments()
        {
            FillDepts();
            // D1 performs two '超声' subclasses and D2 one '放射' subclass.
            Fill("EXAM_PERFORM_DEPT_DICT", "EXAM_CLASS, EXAM_SUB_CLASS, PERFORM_DEPT", "'超声', '腹部', 'D1'", "'超声', '心脏', 'D1'", "'放射', '胸部', 'D2'");
            Fill("LAB_SHEET_MASTER", "LAB_SHEET_ID, CLASS_NAME, PERFORMED_BY", "'L1', '生化', 'D2'", "'L2', '免疫', 'D2'");
            Fill("OPERATING_ROOM", "ROOM_NO, DEPT_CODE, STATUS", "'1', 'D2', '0'", "'2', 'D2', '1'");
            Fill("DEPT_VS_WARD", "DEPT_CODE, WARD_CODE", "'D1', 'W1'", "'D2', 'W1'");
            Fill("CARE_PERFORM_DEPT_DICT", "PERFORM_DEPT", "'W1'");
            using (ISession s = Db.Open())
            {
                IHDDeptInfoRules rules = Rules(new IHDDeptInfoRules(new IHDDeptInfoDAO(s)), new IHDDeptInfoValidate());
                IHDDeptInfoList list = new IHDDeptInfoList();
                // The class alone matches two EXAM_PERFORM_DEPT_DICT rows, both D1, yet one
                // department comes back.
                Assert.Equal(1, rules.GetExamDeptList(new IHDDeptQry { strExamClass = "超声" }, ref list));
                Assert.Equal("D1 内科 NK 0 1 0", string.Join(" ", list[0].strDeptCode, list[0].strDeptName, list[0].strInputCode, (int)list[0].eClinicAttr, (int)list[0].eOutpOrInp, list[0].nInternalOrSergery));
                // Class and subclass together select D2; the same list object is reused for every
                // call in this fact.
                Assert.Equal(1, rules.GetExamDeptList(new IHDDeptQry { strExamClass = "放射", strExamSubClass = "胸部" }, ref list));
                Assert.Equal("D2", list[0].strDeptCode);
                // Both lab sheets are performed by D2, which is listed once.
                Assert.Equal(1, rules.GetLabDeptList(ref list));
                Assert.Equal("D2", list[0].strDeptCode);
                // Both operating rooms belong to D2, which is listed once with its name from
                // DEPT_DICT.
                Assert.Equal(1, rules.GetOperateingDept(ref list));
                Assert.Equal("外科", list[0].strDeptName);
                // W1 serves D1 and D2, expected in that order.
                Assert.Equal(2, rules.GetDeptListByWardCode("W1", ref list));
                Assert.Equal("D1 D2", string.Join(" ", list.Select(x => x.strDeptCode)));
                // The care department W1 takes its name from W1's own DEPT_DICT row.
                Assert.Equal(1, rules.GetCareDeptList(ref list));
                Assert.Equal("一病区", list[0].strDeptName);
            }
        }

        /// <summary>
        /// Reads dictionary-style lists and writes and clears rows of a table named by a string.
        /// </summary>
        [Fact]
        public void IHDDictAndLengthRules_reads_inserts_and_deletes_dictionaries()
        {
            FillDepts();
            Fill("CLINIC_INDEX", "CLINIC_LABEL, CLINIC_DEPT", "'内科普通', 'D1'", "'内科专家', 'D1'");
            // These D1 to D3 values are drug codes in PRICE_ITEM_NAME_DICT and DRUG_PRICE_LIST,
            // unrelated to the department codes with the same text.
            Fill("PRICE_ITEM_NAME_DICT", "ITEM_CLASS, ITEM_NAME, ITEM_CODE, INPUT_CODE", "'A', '阿莫西林', 'D1', 'AMXL'", "'A', '布洛芬', 'D2', 'BLF'", "'A', '青霉素', 'D3', 'QMS'");
            // D2's price row has a stop date; D1 and D3 have none.
            Fill("DRUG_PRICE_LIST", "DRUG_CODE, DRUG_SPEC, FIRM_ID, UNITS, START_DATE, STOP_DATE",
                "'D1', '0.25g*24', 'F1', '盒', to_date('2020-01-01', 'yyyy-mm-dd'), null",
                "'D2', '0.1g*20', 'F1', '盒', to_date('2020-01-01', 'yyyy-mm-dd'), to_date('2021-01-01', 'yyyy-mm-dd')",
                "'D3', '80万U', 'F1', '支', to_date('2020-01-01', 'yyyy-mm-dd'), null");
            // In storage S1, D1 and D2 have SUPPLY_INDICATOR 1 and D3 has 0.
            Fill("DRUG_STOCK", "STORAGE, DRUG_CODE, DRUG_SPEC, FIRM_ID, PACKAGE_SPEC, BATCH_NO, PACKAGE_UNITS, SUPPLY_INDICATOR",
                "'S1', 'D1', '0.25g', 'F1', '0.25g*24', 'B1', '盒', 1", "'S1', 'D2', '0.1g', 'F1', '0.1g*20', 'B1', '盒', 1",
                "'S1', 'D3', '80万U', 'F1', '80万U', 'B1', '支', 0");
            // Emptied with a plain delete so the table holds only the row inserted below.
            Db.Exec("delete from SPECIMAN_DICT");
            using (ISession s = Db.Open())
            {
                IHDDictAndLengthRules rules = Rules(new IHDDictAndLengthRules(new IHDDictAndLengthDAO(s)), new IHDDictAndLengthValidate());
                IHDDictAndLength dict = new IHDDictAndLength();
                // Two clinics belong to D1, yet one dictionary entry results, carrying the
                // department's name, code and input code.
                Assert.Equal(1, rules.GetClinicIndexDeptInfo(ref dict));
                Assert.Equal("内科 D1 NK", string.Join(" ", dict.clsListDict[0].strItemName, dict.clsListDict[0].strItemCode, dict.clsListDict[0].strInputCode));
                // Only D1 is expected: D2's price has stopped and D3 is not marked for supply; the
                // dict object is reused, so clsListDict[0] now holds the drug.
                Assert.Equal(1, rules.GetDrugStockInfo("S1", ref dict));
                Assert.Equal("阿莫西林 D1 AMXL", string.Join(" ", dict.clsListDict[0].strItemName, dict.clsListDict[0].strItemCode, dict.clsListDict[0].strInputCode));
                // Values are given in the table's column order; the name contains a single quote,
                // and the read below checks it comes back intact.
                Assert.Equal(1, rules.InsertTable("SPECIMAN_DICT", new object[] { 7, "S7", "O'血", "X", "D1" }));
                DictInfoList rows = new DictInfoList();
                // Each DictInfoList entry joins to the row's values in column order.
                Assert.Equal(1, rules.GetDictInfo("SPECIMAN_DICT", ref rows));
                Assert.Equal("7 S7 O'血 X D1", string.Join(" ", rows[0]));
                // DeleteTable takes only the table name, with no condition.
                Assert.Equal(1, rules.DeleteTable("SPECIMAN_DICT"));
            }
        }

        /// <summary>
        /// Staff and group fixture on top of FillDepts: E1, user ZHANGS, is in class '0' groups D1
        /// and D2 and the class '1' group W1, while E2 is in D1 only; only D1 has a ward, W1.
        /// </summary>
        private static void FillGroups()
        {
            FillDepts();
            Fill("STAFF_DICT", "EMP_NO, NAME, USER_NAME, DEPT_CODE", "'E1', '张三', 'ZHANGS', 'D1'", "'E2', '李四', 'LIS', 'D2'");
            Fill("STAFF_VS_GROUP", "EMP_NO, GROUP_CLASS, GROUP_CODE", "'E1', '0', 'D1'", "'E1', '0', 'D2'", "'E1', '1', 'W1'", "'E2', '0', 'D1'");
            Fill("DEPT_VS_WARD", "DEPT_CODE, WARD_CODE", "'D1', 'W1'");
        }

        /// <summary>
        /// Reads a user's groups of one class with their wards, lists a class's groups, then
        /// replaces a class's groups.
        /// </summary>
        [Fact]
        public void IHDGroupDeptRules_reads_a_users_groups_with_their_wards_and_saves_them()
        {
            FillGroups();
            using (ISession s = Db.Open())
            {
                IHDGroupDeptRules rules = Rules(new IHDGroupDeptRules(new IHDGroupDeptDAO(s)), new IHDGroupDeptValidate());
                IHDGroupDeptInfo info = new IHDGroupDeptInfo();
                // ZHANGS is looked up by USER_NAME, taking the groups of class '0'.
                Assert.Equal(1, rules.GetUserGroupDeptInfo("ZHANGS", "0", ref info));
                // The staff's own department D1 comes first, then each group as
                // code/name/ward/ward name; D1 has ward W1 while D2 has none, so its last two
                // parts are empty.
                Assert.Equal("D1 内科 D1/内科/W1/一病区 D2/外科//", info.strDeptCode + " " + info.strDeptName + " "
                    + string.Join(" ", info.clsListGroupInfo.Select(g => g.strGroupCode + "/" + g.strGroupName + "/" + g.strWardCode + "/" + g.strWardName)));
                IHDGroupDeptInfoList list = new IHDGroupDeptInfoList();
                // Class '1' holds one group, W1, named from DEPT_DICT.
                Assert.Equal(1, rules.GetDeptInfoList("ZHANGS", "1", ref list));
                Assert.Equal("W1 一病区", list[0].strDeptCode + " " + list[0].strDeptName);
                // Saving D2 and W1 for class '0' replaces E1's class '0' groups.
                Assert.Equal(1, rules.SaveStaffGroupList("ZHANGS", "0", new List<string> { "D2", "W1" }));
            }
            // Before the save E1 had 0D1 0D2 1W1 and afterwards 0D2 0W1 1W1, so D1 was dropped, W1
            // added to class '0', and the class '1' row kept.
            Assert.Equal("0D2 0W1 1W1", Scalar("select group_concat(GROUP_CLASS || GROUP_CODE order by GROUP_CLASS, GROUP_CODE separator ' ') from STAFF_VS_GROUP where EMP_NO = 'E1'"));
        }

        /// <summary>
        /// Lists OPERATING_ROOM rows, filtered by availability and department.
        /// </summary>
        [Fact]
        public void GetOperatingRoomList_filters_by_availability_and_department()
        {
            FillDepts();
            // Room 2 of D2 has STATUS '1', while room 1 of D2 and room 3 of D1 have '0'; they are
            // inserted out of room order.
            Fill("OPERATING_ROOM", "ROOM_NO, DEPT_CODE, STATUS", "'2', 'D2', '1'", "'1', 'D2', '0'", "'3', 'D1', '0'");
            using (ISession s = Db.Open())
            {
                IHDOperatingRoomRules rules = Rules(new IHDOperatingRoomRules(new IHDOperatingRoomDAO(s)), new IHDOperatingRoomValidate());
                IHDOperatingRoomList list = new IHDOperatingRoomList();
                // An empty query returns all three rooms.
                Assert.Equal(3, rules.GetOperatingRoomList(new IHDOperatingRoomQry(), ref list));
                // The available rooms of D2 leave room 1, whose STATUS is '0', so '0' reads as
                // available, True.
                Assert.Equal(1, rules.GetOperatingRoomList(new IHDOperatingRoomQry { bAvailable = true, strDeptCode = "D2" }, ref list));
                Assert.Equal("1 True D2 外科", string.Join(" ", list[0].strRoomNo, list[0].bAvailable, list[0].strDeptCode, list[0].strDeptName));
            }
        }

        /// <summary>
        /// Reads INFORMATION rows for an application, optionally narrowed to one role.
        /// </summary>
        [Fact]
        public void GetInformation_reads_an_applications_information_for_a_role()
        {
            Fill("INFORMATION", "APP_NAME, ROLE, CONTENT_TYPE, TITLE, CONTENT", "'EMR', 1, 0, '通知', '今晚升级'", "'EMR', 2, 1, '帮助', 'http://help'");
            using (ISession s = Db.Open())
            {
                InformationRules rules = Rules(new InformationRules(new InformationDAO(s)), new InformationValidate());
                IHDInformationList list = new IHDInformationList();
                // Both EMR rows match when no role is given.
                Assert.Equal(2, rules.GetInformation(new IHDInformationQry { strAppName = "EMR" }, ref list));
                Assert.Equal(1, rules.GetInformation(new IHDInformationQry { strAppName = "EMR", eRoleClass = (IHDEnumRoleClass)2 }, ref list));
                // The role and content-type enums are cast back to the stored integers 2 and 1.
                Assert.Equal("EMR 2 1 帮助 http://help", string.Join(" ", list[0].strAppName, (int)list[0].eRoleClass, (int)list[0].eContentType, list[0].strTitle, list[0].strContent));
            }
        }

        /// <summary>
        /// Lists a department's LAB_SHEET_MASTER rows.
        /// </summary>
        [Fact]
        public void GetLabSheetList_gives_a_departments_sheets_by_class_name()
        {
            Fill("LAB_SHEET_MASTER", "LAB_SHEET_ID, CLASS_NAME, PERFORMED_BY", "'L1', '生化', 'D2'", "'L2', '免疫', 'D2'", "'L3', '血液', 'D1'");
            using (ISession s = Db.Open())
            {
                LabSheetMasterRules rules = Rules(new LabSheetMasterRules(new LabSheetMasterDAO(s)), new LabSheetMasterValidate());
                IHDLabSheetList list = new IHDLabSheetList();
                // D2 performs two of the three sheets, and L2 is expected at index 0.
                Assert.Equal(2, rules.GetLabSheetList("D2", ref list));
                Assert.Equal("L2 免疫 D2", string.Join(" ", list[0].strLabSheetId, list[0].strClassName, list[0].strPerformedBy));
            }
        }

        /// <summary>
        /// Writes and then reads the byte content of the single SKETCH_CLASS_INDEX row.
        /// </summary>
        [Fact]
        public void SketchClassIndexRules_updates_and_reads_the_index()
        {
            // One row with null content, so the update has a row to write into.
            Fill("SKETCH_CLASS_INDEX", "SCI_URID, CONTENT", "1, null");
            // The update runs in its own session, disposed before the read.
            using (ISession s = Db.Open())
                Assert.Equal(1, Rules(new SketchClassIndexRules(new SketchClassIndexDAO(s)), new SketchClassIndexValidate()).UpdateSketchClassIndex(new byte[] { 1, 2, 255 }));
            // A fresh session reads the bytes from the stored row; the round trip keeps all three
            // values, 255 included.
            using (ISession s = Db.Open())
            {
                byte[] content = null;
                Assert.Equal(1, Rules(new SketchClassIndexRules(new SketchClassIndexDAO(s)), new SketchClassIndexValidate()).GetSketchClassIndex(ref content));
                Assert.Equal(new byte[] { 1, 2, 255 }, content);
            }
        }

        /// <summary>
        /// Records an application update and rejects one with an empty old version.
        /// </summary>
        [Fact]
        public void InsertUpdateHistory_records_an_update_at_the_databases_time()
        {
            Db.Exec("delete from UPDATE_HISTORY");
            using (ISession s = Db.Open())
            {
                UpdateHistoryRules rules = Rules(new UpdateHistoryRules(new UpdateHistoryDAO(s)), new DataDeal.IHDConfigAdmin.UpdateHistoryValidate());
                // Application, IP address, old version and new version are stored in one row.
                Assert.Equal(1, rules.InsertUpdateHistory("EMR", "127.0.0.1", "1.0", "1.1"));
                // An empty old version makes the call throw CIHDDBInvalidParamExp.
                Assert.Throws<CIHDDBInvalidParamExp>(() => rules.InsertUpdateHistory("EMR", "127.0.0.1", "", "1.1"));
            }
            // Grouping by the four values and counting gives 1, so the rejected call stored
            // nothing; UPDATE_TIME later than sysdate minus one day shows a time was stored
            // although none was passed in.
            Assert.Equal("EMR 127.0.0.1 1.0 1.1 1", Scalar("select APP_NAME || ' ' || IP_ADDRESS || ' ' || OLD_VERSION || ' ' || NEW_VERSION || ' ' || count(*) from UPDATE_HISTORY where UPDATE_TIME > sysdate - 1 group by APP_NAME, IP_ADDRESS, OLD_VERSION, NEW_VERSION"));
        }

        /// <summary>
        /// Reads EXAM_RPT_PATTERN items, their class-wide dictionary, and the classes a description
        /// code belongs to.
        /// </summary>
        [Fact]
        public void ExamRptPatternRules_reads_exam_items_and_their_classes()
        {
            // Under '超声' '腹部' there are two items, E1 and the starred E9, plus a '所见' row F1; '心脏'
            // has E2, which '放射' '胸部' also uses.
            Fill("EXAM_RPT_PATTERN", "EXAM_CLASS, EXAM_SUB_CLASS, DESC_ITEM, DESC_NAME, DESCRIPTION, DESCRIPTION_CODE, INPUT_CODE",
                "'超声', '腹部', '检查项目', '肝胆', '肝胆超声', 'E1', 'GD'", "'超声', '腹部', '检查项目', '旧项', '旧肝胆', 'E9', '*GD'",
                "'超声', '心脏', '检查项目', '心脏', '心脏超声', 'E2', 'XZ'", "'超声', '腹部', '所见', '肝', '肝大小正常', 'F1', 'G'",
                "'放射', '胸部', '检查项目', '胸片', '胸部正位', 'E2', 'XP'");
            // EXAM_SUBCLASS_DICT holds only '超声' '腹部'.
            Fill("EXAM_SUBCLASS_DICT", "EXAM_CLASS_NAME, EXAM_SUBCLASS_NAME", "'超声', '腹部'");
            using (ISession s = Db.Open())
            {
                ExamRptPatternRules rules = Rules(new ExamRptPatternRules(new ExamRptPatternDAO(s)), new ExamRptPatternValidate());
                IHDExamItemList items = new IHDExamItemList();
                // One item comes back for '超声' '腹部', E1; E9, whose input code starts with '*', and
                // F1, whose DESC_ITEM is not '检查项目', are left out.
                Assert.Equal(1, rules.GetExamItemList("超声", "腹部", ref items));
                IHDExamItem item = items[0];
                Assert.Equal("超声 腹部 检查项目 肝胆 肝胆超声 E1 GD", string.Join(" ", item.strExamClass, item.strExamSubClass, item.strDescItem, item.strDescName,
                    item.strDescription, item.strDescrtptionCode, item.strInputCode));
                IHDDictList dict = new IHDDictList();
                // Only E1 is expected for the whole class, with its subclass in brackets before
                // the description; the '心脏' item E2 is left out as well.
                Assert.Equal(1, rules.GetExamItemListByExamClass("超声", ref dict));
                Assert.Equal("E1 [腹部]肝胆超声 GD", string.Join(" ", dict[0].strItemCode, dict[0].strItemName, dict[0].strInputCode));
                string strClass = null, strSub = null;
                // E1 belongs to '超声' '腹部'; an unknown code returns 0.
                Assert.Equal(1, rules.GetExamClassAndSubClass("E1", ref strClass, ref strSub));
                Assert.Equal("超声 腹部", strClass + " " + strSub);
                Assert.Equal(0, rules.GetExamClassAndSubClass("E0", ref strClass, ref strSub));
                string[] aryClass = null, arySub = null;
                // E2 belongs to two classes, so two pairs come back; they are zipped and sorted
                // because their order is not asserted.
                Assert.Equal(2, rules.GetExamClassAndSubClassList("E2", ref aryClass, ref arySub));
                Assert.Equal("放射/胸部 超声/心脏", string.Join(" ", aryClass.Zip(arySub, (c, b) => c + "/" + b).OrderBy(x => x)));
                // Looked up by code array, both E1 and the starred E9 are found, each in '超声'
                // '腹部'.
                Assert.Equal(2, rules.GetExamClassAndSubClassAry(new[] { "E1", "E9" }, ref aryClass, ref arySub));
                Assert.Equal("超声 腹部 超声 腹部", string.Join(" ", aryClass[0], arySub[0], aryClass[1], arySub[1]));
            }
        }

        /// <summary>
        /// Reads OUTER_CODE_LENGTH from the OUTER_CODING_CONFIG row for a dictionary table.
        /// </summary>
        [Fact]
        public void GetLengthByDictName_reads_the_outer_code_length_of_a_dictionary()
        {
            Fill("OUTER_CODING_CONFIG", "TOPIC, CODING_SCHM, OUTER_CODE_LENGTH, DICT_TABLE_NAME", "'诊断', 'ICD10', 6, 'DIAGNOSIS_DICT'");
            using (ISession s = Db.Open())
            {
                OuterCodingConfigRules rules = Rules(new OuterCodingConfigRules(new OuterCodingConfigDAO(s)), new OuterCodingConfigValidate());
                int nLength = 0;
                // The lower-case name finds the upper-case DICT_TABLE_NAME, so the lookup is
                // expected to ignore case; the length is 6.
                Assert.Equal(1, rules.GetLengthByDictName("diagnosis_dict", ref nLength));
                Assert.Equal(6, nLength);
                // There is no row for OPERATION_DICT, so the call returns 0.
                Assert.Equal(0, rules.GetLengthByDictName("OPERATION_DICT", ref nLength));
            }
        }
    }
}
