using System.Collections.Generic;
using System.Collections;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;


namespace DataDeal.ELVARELDictAdmin
{
  /// <summary>
  /// Maps radiology current price rows from the query into IHDRISCurrentPrice items, converting
  /// each field through DataTransactionMethod.
  /// </summary>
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

            // The HQL must select whole RISCurrentPrice entities. The foreach cast fails with
            // InvalidCastException if the query returns projections instead.
            IList list = session.CreateQuery(strHql).List();
            //获取检验组的信息列表
            clsListRISCurrentPrice.Clear();
            // The list is already cleared at this point, so a null result leaves the caller with
            // an empty list and a return of 0.
            if (list == null)
                return nResult;
            IHDRISCurrentPrice clsRisCurrentPrice;
            foreach (RISCurrentPrice objRisCurrentPrice in list)
            {
                clsRisCurrentPrice = new IHDRISCurrentPrice();
                clsRisCurrentPrice.dPrice = DataTransactionMethod.GetDoubleValue(objRisCurrentPrice.Price);
                // The charge item class is stored as a character code and converted to the enum. A
                // code with no matching enum member depends on GetEnumValue's handling.
                clsRisCurrentPrice.eChargeItemClass = DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(objRisCurrentPrice.ChargeItemClass));
                clsRisCurrentPrice.strItemCode = DataTransactionMethod.GetStrValue(objRisCurrentPrice.ItemCode);
                clsRisCurrentPrice.strItemName = DataTransactionMethod.GetStrValue(objRisCurrentPrice.ItemName);
                clsRisCurrentPrice.strItemSpec = DataTransactionMethod.GetStrValue(objRisCurrentPrice.ItemSpec);
                clsRisCurrentPrice.strUnits = DataTransactionMethod.GetStrValue(objRisCurrentPrice.Units);
                clsRisCurrentPrice.strMemo = DataTransactionMethod.GetStrValue(objRisCurrentPrice.Memo);
                clsRisCurrentPrice.dtEndDate = DataTransactionMethod.GetDateTimeValue(objRisCurrentPrice.EndDate);
                clsRisCurrentPrice.dtStartDate = DataTransactionMethod.GetDateTimeValue(objRisCurrentPrice.StartDate);
                clsRisCurrentPrice.dtEnterDate = DataTransactionMethod.GetDateTimeValue(objRisCurrentPrice.EnterDate);
                clsRisCurrentPrice.strInputCode = DataTransactionMethod.GetStrValue(objRisCurrentPrice.InputCode);
                clsListRISCurrentPrice.Add(clsRisCurrentPrice);
            }
            // Returns the list's count after filling, so any items a caller added beforehand are
            // gone because of the Clear above.
            nResult = clsListRISCurrentPrice.Count;
            return nResult;
        }

        #endregion
    }
}
