/*
 * Reads exam billing items and their costs through the NHibernate session.
 * SearchPatExamBillItemsByItemCode maps native SQL rows into the caller's list.
 * GetExamBillItemsCostsByItemCode reads a single cost value from an HQL query.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;
using Iesi.Collections;
using Iesi.Collections.Generic;

namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// 病人检验计费项目DAO类
    /// </summary>
    public class IHDExamBillItemsListDAO : BaseDAO
    {
        public IHDExamBillItemsListDAO(ISession session) : base(session) { }
        #region 病人检验计费项目DAO方法组

      

        /// <summary>
        /// 依据条件得到病人检验计费项目列表
        /// </summary>
        public int SearchPatExamBillItemsByItemCode(string strHql, ref IHDExamBillItemsList clsListExamBillItems)
        {
            int iCountAmount = 0;
            // Each row needs eight columns in this order: charge item number, item class, amount,
            // name, spec, units, costs and item code.
            IList ilistExamBillItems = ((IQuery)session.CreateSQLQuery(strHql)).List();
            if (ilistExamBillItems == null)
                return iCountAmount;

            foreach(IList temp in ilistExamBillItems)
            {
                IHDExamBillItems clsExamBillItems = new IHDExamBillItems();
                clsExamBillItems.nChargeItemNo = DataTransactionMethod.GetIntValue(temp[0]);
                clsExamBillItems.chItemClass = DataTransactionMethod.GetCharValue(temp[1]);
                clsExamBillItems.dAmount = DataTransactionMethod.GetDoubleValue(temp[2]);
                clsExamBillItems.strItemName = DataTransactionMethod.GetStrValue(temp[3]);
                clsExamBillItems.strItemSpec = DataTransactionMethod.GetStrValue(temp[4]);
                clsExamBillItems.strUnits = DataTransactionMethod.GetStrValue(temp[5]);
                clsExamBillItems.dCosts = DataTransactionMethod.GetDoubleValue(temp[6]);
                clsExamBillItems.strItemCode = DataTransactionMethod.GetStrValue(temp[7]);
                 
                // Items are appended, not replacing what the list already holds.
                clsListExamBillItems.Add(clsExamBillItems);
            }
            // The count is the number of rows the query returned, which matches the number of
            // items added here.
            iCountAmount = ilistExamBillItems.Count;
            return iCountAmount;

           
        }

        public int GetExamBillItemsCostsByItemCode(string strHql, ref double? dCosts)
        {
            // The HQL must select one value from at most one row, because NHibernate's
            // UniqueResult throws when more rows come back.
            int iRecordCount = 0;
            //将医嘱费用强制转换为double型
            object uniqueResult=session.CreateQuery(strHql).UniqueResult();
            decimal? resultValue = DataTransactionMethod.TakeUniqueResultTransfer<decimal?>(uniqueResult);
            // With no value, dCosts keeps whatever the caller passed in and 0 is returned.
            // Otherwise the decimal becomes a double and 1 is returned.
            if (resultValue.HasValue)
            {
                dCosts = (double)resultValue.Value;
                iRecordCount = 1;
            }


            return iRecordCount;
        }

        #endregion

    }
}
