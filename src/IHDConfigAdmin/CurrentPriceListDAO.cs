/*
 * Runs caller-built native SQL and maps each result row by position into price item lists. One
 * overload reads class, code, spec, units and price for price lookups; the other reads the same
 * first four columns for reporting. Both assign a fresh list to the ref argument instead of
 * clearing the caller's, and both return the number of rows mapped. The SQL's column order must
 * match the indexes used here.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using EMRS.DataModel;
using ModelMapping;
using DataDeal;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 当前价表数据访问对象
    /// </summary>
    public class CurrentPriceListDAO : BaseDAO
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// <param name="session"></param>
        public CurrentPriceListDAO(ISession session)
            : base(session)
        {
        }
        /// <summary>
        /// 加载对应机构医疗机构平台收费项目价格对象列表,用于价格查询
        /// </summary>
        /// <param name="strHql">查询的HQL</param>
        /// <param name="clsListPriceItem">医疗机构平台收费项目价格对象列表,用于价格查询</param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDPriceItemList clsListPriceItem)
        {
            int nReturn = 0;
            // CreateSQLQuery runs the string as database SQL, not HQL, so table and column names
            // must be the database's own.
            IQuery iQuery = session.CreateSQLQuery(strHql);
            IList iList = iQuery.List();
            // A new list replaces the caller's reference, so any list passed in is left untouched
            // and may even be null.
            clsListPriceItem = new IHDPriceItemList();
            foreach (object[] item in iList)
            {
                IHDPriceItem clsPriceItem = new IHDPriceItem();
                // Column 0 is read as a char and then mapped onto IHDEnumChargeItemClass.
                clsPriceItem.eChargeItemClass = DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(item[0]));
                clsPriceItem.strItemCode = DataTransactionMethod.GetStrValue(item[1]);
                clsPriceItem.strItemSpec = DataTransactionMethod.GetStrValue(item[2]);
                clsPriceItem.strUnits = DataTransactionMethod.GetStrValue(item[3]);
                // Column 4 is read as a decimal and converted to a nullable double for the price.
                clsPriceItem.dPrice = (double?)DataTransactionMethod.GetDecimalValue(item[4]);
                clsListPriceItem.Add(clsPriceItem);
            }
            nReturn = clsListPriceItem.Count;
            return nReturn;
        }
        /// <summary>
        /// 加载对应机构医疗机构平台收机项目对象列表,用于信息上报
        /// </summary>
        /// <param name="strHql">查询的HQL</param>
        /// <param name="clsListChargeItemPrice">医疗机构平台收机项目对象列表,用于信息上报</param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDChargeItemPriceList clsListChargeItemPrice)
        {
            int nReturn = 0;
            IQuery iQuery = session.CreateSQLQuery(strHql);
            IList iList = iQuery.List();
            // As in the price overload, the ref argument is replaced with a new list. Only columns
            // 0 to 3 are read here, so any price column in the result is ignored.
            clsListChargeItemPrice = new IHDChargeItemPriceList();
            foreach (object[] item in iList)
            {
                IHDChargeItemPrice clsPriceItem = new IHDChargeItemPrice();
                clsPriceItem.eChargeItemClass = DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(item[0]));
                clsPriceItem.strItemCode = DataTransactionMethod.GetStrValue(item[1]);
                clsPriceItem.strItemSpec = DataTransactionMethod.GetStrValue(item[2]);
                clsPriceItem.strUnits = DataTransactionMethod.GetStrValue(item[3]);
                clsListChargeItemPrice.Add(clsPriceItem);
            }
            nReturn = clsListChargeItemPrice.Count;
            return nReturn;
        }
    }
}
