/*
 * Turns positional HQL result rows into price items and medicine cost items. Each query must
 * select several columns so that each row comes back as an object array. The methods read the
 * columns by index and convert each one with the DataTransactionMethod helpers. Both methods
 * append to the caller's list without clearing it, so the list must be non-null. Each returns the
 * list's full count, including any items already there.
 */
using System.Collections;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDoctorOrderPrice
{
    /// <summary>
    /// 医嘱计价的查询DAO：执行SearchListRules拼好的HQL，按列的位置填充结果。
    /// </summary>
    public class SearchListDAO : BaseDAO
    {
        public SearchListDAO(ISession session) : base(session) { }

        /// <summary>
        /// 查询诊疗项目对应的计价项目
        /// </summary>
        /// <param name="strHql">HQL语句</param>
        /// <param name="nColumns">查询的列数：6 计价项目（项目名称、类别、规格、代码、单位、数量）；
        /// 10 另加病人医嘱（病人ID、住院次数、医嘱号、医嘱子序号）；15 在计价项目与病人医嘱之间另加药品（单位、剂量单位、
        /// 单位剂量、规格、厂家）；16 最后另加库存单位</param>
        /// <param name="clsListClinicItemPrice">计价项目列表</param>
        /// <returns>列表中的记录数</returns>
        public int GetClinicItemPriceList(string strHql, int nColumns, ref IHDClinicItemPriceList clsListClinicItemPrice)
        {
            // Columns 0 to 5 are always read, so every row needs at least six. nColumns only
            // decides which further blocks are read.
            IList lst = session.CreateQuery(strHql).List();
            // 病人医嘱在药品列之后（15、16列）或紧接计价项目（10列）
            int nOrderIndex = nColumns >= 15 ? 11 : 6;
            IHDClinicItemPrice clsClinicItemPrice;
            foreach (IList itm in lst)
            {
                clsClinicItemPrice = new IHDClinicItemPrice();
                clsClinicItemPrice.strItemName = DataTransactionMethod.GetStrValue(itm[0]);
                clsClinicItemPrice.eChargeItemClass = DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(itm[1]));
                clsClinicItemPrice.strItemSpec = DataTransactionMethod.GetStrValue(itm[2]);
                clsClinicItemPrice.strItemCode = DataTransactionMethod.GetStrValue(itm[3]);
                clsClinicItemPrice.strUnits = DataTransactionMethod.GetStrValue(itm[4]);
                clsClinicItemPrice.dAmount = DataTransactionMethod.GetDoubleValue(itm[5]);
                // For 15 or 16 columns the drug block sits at indexes 6 to 10, which pushes the
                // order block from 6 to 11.
                if (nColumns >= 15)
                {
                    clsClinicItemPrice.strDrugUnits = DataTransactionMethod.GetStrValue(itm[6]);
                    clsClinicItemPrice.strDoseUnits = DataTransactionMethod.GetStrValue(itm[7]);
                    clsClinicItemPrice.dDosePerUnit = DataTransactionMethod.GetDoubleValue(itm[8]);
                    clsClinicItemPrice.strDrugSpec = DataTransactionMethod.GetStrValue(itm[9]);
                    clsClinicItemPrice.strFirmId = DataTransactionMethod.GetStrValue(itm[10]);
                }
                // The order block starts at nOrderIndex: with 10 columns it is read from 6 to 9,
                // and with 16 from 11 to 14. A value such as 12 is handled like 10, and any value
                // under 10 reads only the price columns.
                if (nColumns >= 10)
                {
                    clsClinicItemPrice.strPatientID = DataTransactionMethod.GetStrValue(itm[nOrderIndex]);
                    clsClinicItemPrice.nVisitID = DataTransactionMethod.GetIntValue(itm[nOrderIndex + 1]);
                    clsClinicItemPrice.nOrderNo = DataTransactionMethod.GetIntValue(itm[nOrderIndex + 2]);
                    clsClinicItemPrice.nOrderSubNo = DataTransactionMethod.GetIntValue(itm[nOrderIndex + 3]);
                }
                // Storage is the last column, at index 15, and only in the 16-column layout.
                if (nColumns >= 16)
                {
                    clsClinicItemPrice.strStorage = DataTransactionMethod.GetStrValue(itm[15]);
                }
                clsListClinicItemPrice.Add(clsClinicItemPrice);
            }
            return clsListClinicItemPrice.Count;
        }

        /// <summary>
        /// 查询药品诊疗项目的计价（诊疗项目类别、数量、计价项目名称、药品规格、厂家、单位）
        /// </summary>
        /// <param name="strHql">HQL语句</param>
        /// <param name="clsListMedicineCost">药品计价列表</param>
        /// <returns>列表中的记录数</returns>
        public int GetMedicineCostList(string strHql, ref IHDMedicineCostList clsListMedicineCost)
        {
            // Rows need at least six columns in this order: clinic item class, amount, item name,
            // drug spec, firm id and units. The class is read as one character and mapped to
            // IHDEnumClinicItemClass.
            IList lst = session.CreateQuery(strHql).List();
            IHDMedicineCost clsMedicineCost;
            foreach (IList itm in lst)
            {
                clsMedicineCost = new IHDMedicineCost();
                clsMedicineCost.eClinicItemClass = DataTransactionMethod.GetEnumValue<IHDEnumClinicItemClass>(DataTransactionMethod.GetCharValue(itm[0]));
                clsMedicineCost.dAmount = DataTransactionMethod.GetDoubleValue(itm[1]);
                clsMedicineCost.strItemName = DataTransactionMethod.GetStrValue(itm[2]);
                clsMedicineCost.strDrugSpec = DataTransactionMethod.GetStrValue(itm[3]);
                clsMedicineCost.strFirmId = DataTransactionMethod.GetStrValue(itm[4]);
                clsMedicineCost.strUnits = DataTransactionMethod.GetStrValue(itm[5]);
                clsListMedicineCost.Add(clsMedicineCost);
            }
            return clsListMedicineCost.Count;
        }
    }
}
