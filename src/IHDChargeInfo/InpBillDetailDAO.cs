/*
 * Runs caller-supplied HQL against inpatient billing detail rows and turns the results into IHD
 * transfer objects or plain ref values for charge display. It also loads, saves, updates and
 * deletes InpBillDetail entities, and every write flushes immediately on the session from BaseDAO.
 * The reporting methods expect projection queries whose columns arrive in a fixed order. Each row
 * is read as an IList by index and every cell is passed through a DataTransactionMethod converter,
 * so changing a query's select list means changing the indexes here too. Most methods return
 * either a row count or a 1/0 found flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDChargeInfo
{
    public class InpBillDetailDAO : BaseDAO
    {
        public InpBillDetailDAO(ISession session) : base(session) { }

        public InpBillDetail Load(InpBillDetailId id)
        {
            // Get returns null, rather than throwing, when no row has this composite key.
            InpBillDetail ent = session.Get<InpBillDetail>(id);
            return ent;
        }

        public InpBillDetail Save(InpBillDetail entity)
        {
            // Save inserts the row and assigns its identifier, and the same instance is returned,
            // now persistent in this session.
            session.Save(entity);
            session.Flush();
            return entity;
        }

        public InpBillDetail Update(InpBillDetail entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        public void Del(InpBillDetail entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        public int Del(string strQry)
        {
            // This overload takes an HQL query string. NHibernate loads every matching entity,
            // deletes each one, and returns how many were deleted, so a large match costs one load
            // plus one delete per row.
            int iRet = session.Delete(strQry);
            session.Flush();
            return iRet;
        }

        public IList<InpBillDetail> Get(string strQry)
        {
            IQuery qry = session.CreateQuery(strQry);
            // The HQL must select InpBillDetail entities, because the typed List casts each result
            // to that type.
            return qry.List<InpBillDetail>();
        }

        /// <summary>
        /// 取住院病人每日费用列表
        /// ZXFI_GETPATCOSTSANDDATE
        /// </summary>
        /// <returns></returns>
        public int GetCostsAndDateList(string strQry, ref IHDCostsAndDateList clsListCostsAndDate)
        {
            int iRowCount = 0;
            // Expects a two-column projection: column 0 is the date and column 1 is that day's
            // cost.
            IList objList = session.CreateQuery(strQry).List();
            IHDCostsAndDate clsCostsAndDate;

            // Rows are appended without clearing the caller's list, so the returned count includes
            // any entries it already held.
            foreach (IList objArr in objList)
            {
                clsCostsAndDate = new IHDCostsAndDate();
                clsCostsAndDate.dtDate = DataTransactionMethod.GetDateTimeValue(objArr[0]);
                clsCostsAndDate.dCosts = DataTransactionMethod.GetDoubleValue(objArr[1]);

                clsListCostsAndDate.Add(clsCostsAndDate);
            }

            iRowCount = clsListCostsAndDate.Count;
            return iRowCount;
        }

        /// <summary>
        /// 求病人的费用及自费金额
        /// ZXFI_GETIPSUM
        /// </summary>
        /// <returns></returns>
        public int GetInpBillSum(string strQry, ref double dCost, ref double dCharges)
        {
            int iRet = 0;
            // Expects rows of two columns: the total cost, then the charges.
            IList objList = session.CreateQuery(strQry).List();
            if (objList != null && objList.Count > 0)
            {
                // When several rows come back, each one overwrites dCost and dCharges, so the
                // values from the last row are the ones returned.
                foreach (IList objArr in objList)
                {
                    // A null or DBNull sum, which a SUM over no matching rows yields, becomes 0
                    // rather than keeping the caller's previous value.
                    if (objArr[0] != null && objArr[0] != System.DBNull.Value)
                    {
                        dCost = DataTransactionMethod.GetDoubleValue(objArr[0]).Value;
                    }
                    else
                    {
                        dCost = 0;
                    }
                    if (objArr[1] != null && objArr[1] != System.DBNull.Value)
                    {
                        dCharges = DataTransactionMethod.GetDoubleValue(objArr[1]).Value;
                    }
                    else
                    {
                        dCharges = 0;
                    }
                }
                // A return of 1 means at least one row came back, even if its sums were null and
                // were set to 0.
                iRet = 1;
            }
            return iRet;
        }

        /// <summary>
        /// GetInpBillZfblQuyLList
        /// ZXFI_GETLASTXMFY
        /// </summary>
        /// <returns></returns>
        public int GetInpBillZfblQuyLList(string strQry, ref IHDInpBillZfblQuyLList clsListInpBillZfblQuyL)
        {
            int iRowCount = 0;
            IList objList = session.CreateQuery(strQry).List();
            // Unlike GetCostsAndDateList, this clears the target list first, so the returned count
            // equals the rows of this query alone.
            clsListInpBillZfblQuyL.Clear();
            IHDInpBillZfblQuyL clsInpBillZfblQuyL;

            foreach (IList objArr in objList)
            {
                clsInpBillZfblQuyL = new IHDInpBillZfblQuyL();
                // Columns 0 to 7 are, in order: item class, item code, name, spec, units, amount,
                // costs and charges.
                clsInpBillZfblQuyL.strItemClass = DataTransactionMethod.GetStrValue(objArr[0]);
                clsInpBillZfblQuyL.strItemCode = DataTransactionMethod.GetStrValue(objArr[1]);
                clsInpBillZfblQuyL.strItemName = DataTransactionMethod.GetStrValue(objArr[2]);
                clsInpBillZfblQuyL.strItemSpec = DataTransactionMethod.GetStrValue(objArr[3]);
                clsInpBillZfblQuyL.strUnits = DataTransactionMethod.GetStrValue(objArr[4]);
                clsInpBillZfblQuyL.dAmount = DataTransactionMethod.GetDoubleValue(objArr[5]);
                clsInpBillZfblQuyL.dCosts = DataTransactionMethod.GetDoubleValue(objArr[6]);
                clsInpBillZfblQuyL.dCharges = DataTransactionMethod.GetDoubleValue(objArr[7]);

                clsListInpBillZfblQuyL.Add(clsInpBillZfblQuyL);
            }

            iRowCount = clsListInpBillZfblQuyL.Count;
            return iRowCount;
        }

        /// <summary>
        /// 提交计费时，求病人当前最大的BILL_INP_DETAIL.ITEM_NO
        /// ZXFI_GETMAXBILLNO_CHARGEIP
        /// </summary>
        /// <returns></returns>
        public int GetMaxItemNo(string strQry, ref int nItemNo)
        {
            int iRet = 0;
            object obj = session.CreateQuery(strQry).UniqueResult();
            long iMaxCount = DataTransactionMethod.TakeUniqueResultTransfer<long>(obj);
            // A converted result of 0 is reported as not found, returning 0 with nItemNo reset to
            // 0. A real maximum of 0 therefore cannot be told apart from no rows.
            if (iMaxCount == 0)
            {
                nItemNo = 0;
                iRet = 0;
            }
            else
            {
                // The long maximum is narrowed to int, so it must fit in an int.
                nItemNo = (int)iMaxCount;
                iRet = 1;
            }
            return iRet;
        }

        /// <summary>
        /// 术后费用
        /// ZXFI_GETOPERATIONAFTERCOSTS
        /// </summary>
        /// <returns></returns>
        public int GetPatAfterOperationCosts(string strQry, ref double? dAfterOperationCosts)
        {
            int iRet = 0;
            object obj = session.CreateQuery(strQry).UniqueResult();
            // The scalar is converted as a decimal and then to a double, so the HQL must yield a
            // decimal-compatible sum.
            double dTempResult = (double)(decimal)DataTransactionMethod.TakeUniqueResultTransfer<decimal>(obj);
            // A total of zero counts as no costs: the ref value is left as passed in (possibly
            // null) and 0 is returned. For example, a sum of 125.5 sets dAfterOperationCosts to
            // 125.5 and returns 1.
            if (dTempResult != 0)
            {
                dAfterOperationCosts = dTempResult;
                iRet = 1;
            }

            return iRet;
        }

        /// <summary>
        /// 与手术无关的费用
        /// ZXFI_GETNOOPERATIONCOSTS
        /// </summary>
        /// <returns></returns>
        public int GetPatNoOperationCosts(string strQry, ref double? dNoOperationCosts)
        {
            int iRet = 0;
            object obj = session.CreateQuery(strQry).UniqueResult();
            // Same rule as the post-operation total: a zero sum leaves dNoOperationCosts untouched
            // and returns 0.
            double dTempResult = (double)(decimal)DataTransactionMethod.TakeUniqueResultTransfer<decimal>(obj);
            if (dTempResult != 0)
            {
                dNoOperationCosts = dTempResult;
                iRet = 1;
            }

            return iRet;
        }

        /// <summary>
        /// 手术中
        /// ZXFI_GETOPERATIONCOSTS
        /// </summary>
        /// <returns></returns>
        public int GetPatOperationCosts(string strQry, ref double? dOperationCosts)
        {
            int iRet = 0;
            object obj = session.CreateQuery(strQry).UniqueResult();
            // Same rule again: a zero sum leaves dOperationCosts as passed in and returns 0.
            double dTempResult = (double)(decimal)DataTransactionMethod.TakeUniqueResultTransfer<decimal>(obj);
            if (dTempResult != 0)
            {
                dOperationCosts = dTempResult;
                iRet = 1;
            }

            return iRet;
        }

        /// <summary>
        /// 求手术的起止时间
        /// ZXFI_GETMAXANDMINITEMNO
        /// </summary>
        /// <returns></returns>
        public int GetPatOperationItemNo(string strQry,
                                         ref int nMinItemNo, ref int nMaxItemNo)
        {
            int iRet = 0;
            // Expects rows of two columns: the minimum and maximum item numbers that bound the
            // operation's charges.
            IList objList = session.CreateQuery(strQry).List();
            if (objList != null)
            {
                foreach (IList objArr in objList)
                {
                    // A null column leaves the matching ref value as passed in. With several rows,
                    // the last non-null values are the ones returned.
                    if (objArr[0] != null) nMinItemNo = DataTransactionMethod.GetIntValue(objArr[0]).Value;
                    if (objArr[1] != null) nMaxItemNo = DataTransactionMethod.GetIntValue(objArr[1]).Value;
                    // This is set for any row, so 1 is returned even when both columns were null.
                    iRet = 1;
                }
            }

            return iRet;
        }

        /// <summary>
        /// 术前费用
        /// ZXFI_GETPREOPERATIONCOSTS
        /// </summary>
        /// <returns></returns>
        public int GetPatPreOperationCosts(string strQry, ref double? dPreOperationCosts)
        {
            int iRet = 0;
            object obj = session.CreateQuery(strQry).UniqueResult();
            double dTempResult = (double)(decimal)DataTransactionMethod.TakeUniqueResultTransfer<decimal>(obj);
            if (dTempResult != 0)
            {
                dPreOperationCosts = dTempResult;
                iRet = 1;
            }

            return iRet;
        }

        /// <summary>
        /// SearchInpBillDetailList
        /// ZXFI_INP_BILL_DETAIL_APP
        /// </summary>
        /// <returns></returns>
        public int SearchInpBillDetailList(string strQry, ref IHDInpBillDetailList clsListInpBillDetail)
        {
            int iRowCount = 0;
            IList objList = session.CreateQuery(strQry).List();
            // The list is cleared first, so the returned count is this query's rows only.
            clsListInpBillDetail.Clear();
            IHDInpBillDetail clsInpBillDetail;

            foreach (IList objArr in objList)
            {
                clsInpBillDetail = new IHDInpBillDetail();
                // The projection must supply 17 columns in exactly this order. For example, column
                // 5 is a single-character code that GetCharValue and GetEnumValue turn into an
                // IHDEnumChargeItemClass value.
                clsInpBillDetail.dAmount = DataTransactionMethod.GetDoubleValue(objArr[0]);
                clsInpBillDetail.dCharges = DataTransactionMethod.GetDoubleValue(objArr[1]);
                clsInpBillDetail.dCosts = DataTransactionMethod.GetDoubleValue(objArr[2]);
                clsInpBillDetail.dSpecialCharges = DataTransactionMethod.GetDoubleValue(objArr[3]);
                clsInpBillDetail.dtBillingDateTime = DataTransactionMethod.GetDateTimeValue(objArr[4]);
                clsInpBillDetail.eChargeItemClass = (IHDEnumChargeItemClass?)DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(objArr[5]));
                clsInpBillDetail.nItemNo = DataTransactionMethod.GetIntValue(objArr[6]);
                clsInpBillDetail.nVisitId = DataTransactionMethod.GetIntValue(objArr[7]);
                clsInpBillDetail.strItemCode = DataTransactionMethod.GetStrValue(objArr[8]);
                clsInpBillDetail.strItemName = DataTransactionMethod.GetStrValue(objArr[9]);
                clsInpBillDetail.strItemSpec = DataTransactionMethod.GetStrValue(objArr[10]);
                clsInpBillDetail.strOperatorNo = DataTransactionMethod.GetStrValue(objArr[11]);
                clsInpBillDetail.strOrderedBy = DataTransactionMethod.GetStrValue(objArr[12]);
                clsInpBillDetail.strPatientId = DataTransactionMethod.GetStrValue(objArr[13]);
                clsInpBillDetail.strPerformedBy = DataTransactionMethod.GetStrValue(objArr[14]);
                clsInpBillDetail.strRCPTNo = DataTransactionMethod.GetStrValue(objArr[15]);
                clsInpBillDetail.strUnits = DataTransactionMethod.GetStrValue(objArr[16]);

                clsListInpBillDetail.Add(clsInpBillDetail);
            }

            iRowCount = clsListInpBillDetail.Count;
            return iRowCount;
        }

    }
}
