/*
 * Reads drug stock and related drug data into IHD list objects and applies caller-supplied stock
 * updates. Each read method runs the caller's statement and clears the passed list, so that list
 * must be non-null. It then fills one item per row and returns the list count. Native SQL rows are
 * read by column position, so each statement must select its columns in the order given in the
 * method's parameter note.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDMateriaTreat
{
    /// <summary>
    /// 药品库存DAO: stock queries and quantity updates. SearchDrugStock and UpdateDrugStockQuanty
    /// take HQL on DrugStock; the other queries are native SQL.
    /// </summary>
    internal class DrugStockDAO : BaseDAO, IDrugStockDAO
    {
        public DrugStockDAO(ISession session)
            : base(session)
        {

        }

        #region IDrugStockDAO 成员

        /// <summary>
        /// 更新药品数量
        /// </summary>
        /// <param name="strHql">HQL update语句</param>
        /// <returns>更新的记录数</returns>
        public int UpdateDrugStockQuanty(string strHql)
        {
            // The bulk update runs directly against the database. Flush then writes any other
            // changes pending in the session before the count is returned.
            int iCount = session.CreateQuery(strHql).ExecuteUpdate();
            session.Flush();
            return iCount;
        }

        /// <summary>
        /// 药品库存
        /// </summary>
        /// <param name="strHql">返回DrugStock实体的HQL语句</param>
        /// <param name="clslistDrugStockInfo">传出药品库存列表</param>
        /// <returns>记录数</returns>
        public int SearchDrugStock(string strHql, ref IHDDrugStockInfoList clslistDrugStockInfo)
        {
            // The HQL must return whole DrugStock entities. Composite key fields come from
            // stock.Id and the rest from the entity itself.
            IList<DrugStock> lstStock = session.CreateQuery(strHql).List<DrugStock>();
            clslistDrugStockInfo.Clear();
            foreach (DrugStock stock in lstStock)
            {
                IHDDrugStockInfo clsStockInfo = new IHDDrugStockInfo();
                clsStockInfo.strDrugCode = stock.Id.DrugCode;
                clsStockInfo.strStorage = stock.Id.Storage;
                clsStockInfo.strDrugSpec = stock.Id.DrugSpec;
                clsStockInfo.strFirmId = stock.Id.FirmId;
                clsStockInfo.strUnits = stock.Units;
                clsStockInfo.strBatchNo = stock.Id.BatchNo;
                clsStockInfo.dtExpireDate = stock.ExpireDate;
                clsStockInfo.strSubStorage = stock.SubStorage;
                // Supply indicator and quantity go through the conversion helpers to int and
                // double, while the expiry date is copied as stored.
                clsStockInfo.nSupplyIndicator = DataTransactionMethod.GetIntValue(stock.SupplyIndicator);
                clsStockInfo.dQuantity = DataTransactionMethod.GetDoubleValue(stock.Quantity);
                clslistDrugStockInfo.Add(clsStockInfo);
            }
            return clslistDrugStockInfo.Count;
        }

        /// <summary>
        /// 药品库存明细
        /// </summary>
        /// <param name="strHql">SQL语句: DRUG_CODE, STORAGE, DRUG_SPEC, FIRM_ID, UNITS, BATCH_NO,
        /// EXPIRE_DATE, SUB_STORAGE, DOSE_UNITS, DOSE_PER_UNIT, ADMINISTRATION, NOTES,
        /// SUPPLY_INDICATOR, QUANTITY</param>
        /// <param name="clslistDrugStockInfo">传出药品库存列表</param>
        /// <returns>记录数</returns>
        public int SearchDrugStockDetail(string strHql, ref IHDDrugStockInfoList clslistDrugStockInfo)
        {
            // Without declared scalars, each row comes back as an object array in the driver's
            // column types. The values are therefore converted by position rather than cast.
            IList lstResult = session.CreateSQLQuery(strHql).List();
            // The query runs before the clear, so a failed query leaves the caller's list
            // untouched, while a successful one replaces its contents.
            clslistDrugStockInfo.Clear();
            foreach (IList objRow in lstResult)
            {
                IHDDrugStockInfo clsStockInfo = new IHDDrugStockInfo();
                clsStockInfo.strDrugCode = DataTransactionMethod.GetStrValue(objRow[0]);
                clsStockInfo.strStorage = DataTransactionMethod.GetStrValue(objRow[1]);
                clsStockInfo.strDrugSpec = DataTransactionMethod.GetStrValue(objRow[2]);
                clsStockInfo.strFirmId = DataTransactionMethod.GetStrValue(objRow[3]);
                clsStockInfo.strUnits = DataTransactionMethod.GetStrValue(objRow[4]);
                clsStockInfo.strBatchNo = DataTransactionMethod.GetStrValue(objRow[5]);
                // Index 6 must be EXPIRE_DATE and index 13 QUANTITY. A statement that drops or
                // reorders a column shifts every later field.
                clsStockInfo.dtExpireDate = DataTransactionMethod.GetDateTimeValue(objRow[6]);
                clsStockInfo.strSubStorage = DataTransactionMethod.GetStrValue(objRow[7]);
                clsStockInfo.strDoseUnits = DataTransactionMethod.GetStrValue(objRow[8]);
                clsStockInfo.dDosePerUnit = DataTransactionMethod.GetDoubleValue(objRow[9]);
                clsStockInfo.strAdministration = DataTransactionMethod.GetStrValue(objRow[10]);
                clsStockInfo.strNotes = DataTransactionMethod.GetStrValue(objRow[11]);
                clsStockInfo.nSupplyIndicator = DataTransactionMethod.GetIntValue(objRow[12]);
                clsStockInfo.dQuantity = DataTransactionMethod.GetDoubleValue(objRow[13]);
                clslistDrugStockInfo.Add(clsStockInfo);
            }
            return clslistDrugStockInfo.Count;
        }

        /// <summary>
        /// 药剂固有配伍禁忌
        /// </summary>
        /// <param name="strSql">返回一个计数的SQL语句</param>
        /// <param name="nCount">配伍禁忌记录数</param>
        /// <returns>配伍禁忌记录数</returns>
        public int GetPharmacologicalIncompatibility(string strSql, ref int nCount)
        {
            // The statement must yield a single value. It is converted to int, stored in nCount
            // and also returned, so a count of 2 gives 2 both ways.
            object objCount = session.CreateSQLQuery(strSql).UniqueResult();
            nCount = DataTransactionMethod.TakeUniqueResultTransfer<int>(objCount);
            return nCount;
        }

        /// <summary>
        /// 根据药品编码查询药品信息
        /// </summary>
        /// <param name="strDrugCode">SQL语句: CHARGE_TYPE, UNITS, RETAIL_PRICE, DRUG_SPEC,
        /// AMOUNT_PER_PACKAGE, DRUG_CODE</param>
        /// <param name="doctorDrugInfo">药品信息</param>
        /// <returns>记录数</returns>
        public int GetDrugInformationByDrugCode(string strDrugCode, ref IHDDoctorDrugInfoList doctorDrugInfo)
        {
            // strDrugCode is executed as the whole SQL statement, not as a code value.
            IList lstResult = session.CreateSQLQuery(strDrugCode).List();
            doctorDrugInfo.Clear();
            // Retail price goes to double and amount per package to int through the helpers. The
            // other four columns become strings.
            foreach (IList objRow in lstResult)
            {
                IHDDoctorDrugInfo clsDrugInfo = new IHDDoctorDrugInfo();
                clsDrugInfo.strChargeType = DataTransactionMethod.GetStrValue(objRow[0]);
                clsDrugInfo.strUnits = DataTransactionMethod.GetStrValue(objRow[1]);
                clsDrugInfo.dRetailPrice = DataTransactionMethod.GetDoubleValue(objRow[2]);
                clsDrugInfo.strDrugSpec = DataTransactionMethod.GetStrValue(objRow[3]);
                clsDrugInfo.nAmountPerPackage = DataTransactionMethod.GetIntValue(objRow[4]);
                clsDrugInfo.strDrugCode = DataTransactionMethod.GetStrValue(objRow[5]);
                doctorDrugInfo.Add(clsDrugInfo);
            }
            return doctorDrugInfo.Count;
        }

        #endregion
    }
}
