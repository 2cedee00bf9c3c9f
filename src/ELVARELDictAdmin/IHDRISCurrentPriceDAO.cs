/*
 * Loads current price rows from a native SQL query into the caller's list. The list is cleared,
 * each result row is read by column position into a new IHDRISCurrentPrice, and the number of rows
 * added is returned.
 */
using System.Collections.Generic;
using System.Collections;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;


namespace DataDeal.ELVARELDictAdmin
{
  public class IHDRISCurrentPriceDAO : BaseDAO, IIHDRISCurrentPrice<IHDRISCurrentPrice>
    {
        public IHDRISCurrentPriceDAO(ISession session)
            : base(session)
        {
        }
        #region IIHDRISCurrentPrice 成员

        public int Load(string strHql, ref IHDRISCurrentPriceList clsListRISCurrentPrice)
        {
            int nResult = 0;

            // The query is native SQL (the rules write it with Oracle's outer joins) and must
            // select, in this order: price, item class, item code, item name, item spec, units,
            // memo, stop date, start date, enter date, input code. Each row is read by position.
            IList list = session.CreateSQLQuery(strHql).List();
            //获取检验组的信息列表
            clsListRISCurrentPrice.Clear();
            // The list is cleared before this check, so a null result leaves the caller's list
            // empty and returns 0.
            if (list == null)
                return nResult;
            IHDRISCurrentPrice clsRisCurrentPrice;
            foreach (object[] objRisCurrentPrice in list)
            {
                clsRisCurrentPrice = new IHDRISCurrentPrice();
                clsRisCurrentPrice.dPrice = DataTransactionMethod.GetDoubleValue(objRisCurrentPrice[0]);
                // Column 1 is read as a single char and then turned into the charge item class
                // enum.
                clsRisCurrentPrice.eChargeItemClass = DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(objRisCurrentPrice[1]));
                clsRisCurrentPrice.strItemCode = DataTransactionMethod.GetStrValue(objRisCurrentPrice[2]);
                clsRisCurrentPrice.strItemName = DataTransactionMethod.GetStrValue(objRisCurrentPrice[3]);
                clsRisCurrentPrice.strItemSpec = DataTransactionMethod.GetStrValue(objRisCurrentPrice[4]);
                clsRisCurrentPrice.strUnits = DataTransactionMethod.GetStrValue(objRisCurrentPrice[5]);
                clsRisCurrentPrice.strMemo = DataTransactionMethod.GetStrValue(objRisCurrentPrice[6]);
                // Column 7 is the stop date and goes to dtEndDate, while column 8 is the start
                // date; swapping them in the select would swap these two fields.
                clsRisCurrentPrice.dtEndDate = DataTransactionMethod.GetDateTimeValue(objRisCurrentPrice[7]);
                clsRisCurrentPrice.dtStartDate = DataTransactionMethod.GetDateTimeValue(objRisCurrentPrice[8]);
                clsRisCurrentPrice.dtEnterDate = DataTransactionMethod.GetDateTimeValue(objRisCurrentPrice[9]);
                clsRisCurrentPrice.strInputCode = DataTransactionMethod.GetStrValue(objRisCurrentPrice[10]);
                clsListRISCurrentPrice.Add(clsRisCurrentPrice);
            }
            // Because the list was cleared first, its count equals the number of rows read.
            nResult = clsListRISCurrentPrice.Count;
            return nResult;
        }

        #endregion
    }
}
