/*
 * Looks up rows of the Current_Price_List table by item class and item code, in one case also by
 * spec and units, and loads them through the DAO into price-item lists or a single price item.
 * Each query method first passes its arguments to the validator and throws CIHDDBInvalidParamExp
 * for any it flags. It then builds a query string with IHDFormatSQL.FormatSQL and hands it to
 * clsDAO.Load. The validator must be attached with SetValidate before any query method runs.
 * Database errors are logged and rethrown as CIHDDBException, while argument errors escape
 * unwrapped.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// CurrentPriceList表规则处理类
    /// </summary>
    public class CurrentPriceListRules : CIHDDBBase, IValidatenable<CurrentPriceListValidate>
    {
        private CurrentPriceListDAO clsDAO;
        private CurrentPriceListValidate clsValidate;

        public CurrentPriceListRules(CurrentPriceListDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// Replaces any earlier validator; every query method depends on one being set.
        /// </summary>
        public void SetValidate(CurrentPriceListValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// 获取物价项目
        /// </summary>
        /// <param name="eChargeItemClass">物价类型</param>
        /// <param name="strItemCode">物价代码</param>
        /// <param name="clsListPriceItem">返回物价项目的集合</param>
        /// <returns>返回结果数量</returns>
        public int GetPriceItemList(IHDEnumChargeItemClass eChargeItemClass, string strItemCode, ref IHDPriceItemList clsListPriceItem)
        {
            if (clsValidate.NullValueOfValidate(strItemCode))
                throw new CIHDDBInvalidParamExp("strItemCode");
            if (clsValidate.NullValueOfValidate(clsListPriceItem))
                throw new CIHDDBInvalidParamExp("clsListPriceItem");

            int nRet = 0;
            try
            {
                string strHQL = @"select T1.{0},T1.{1},T1.{2},T1.{3},T1.{4} from {5} where {6}='{7}' and {8}='{9}'";
                // The enum is cast to char, so each member's underlying value must be the
                // character code stored in Item_Class. The item code has its single quotes doubled
                // before it is placed inside the quoted literal.
                strHQL = IHDFormatSQL.FormatSQL(strHQL, "Item_Class", "Item_Code", "Item_Spec",
                    "Units", "Price", "Current_Price_List T1", "T1.Item_Class", ((char)eChargeItemClass),
                    "T1.Item_Code", strItemCode.Replace("'", "''"));

                // The count returned is whatever clsDAO.Load reports for the filled list.
                nRet = clsDAO.Load(strHQL, ref clsListPriceItem);
            }
            catch (System.Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRet;
        }

        /// <summary>
        /// 获取物价项目
        /// </summary>
        /// <param name="clsPriceItemQry">物价查询条件</param>
        /// <param name="clsListPriceItem">返回物价项目的集合</param>
        /// <returns>返回查询结果数量(Int)</returns>
        public int GetPriceItemListBySpec(IHDPriceItemQry clsPriceItemQry, ref IHDPriceItemList clsListPriceItem)
        {
            if (clsValidate.NullValueOfValidate(clsPriceItemQry))
                throw new CIHDDBInvalidParamExp("clsPriceItemQry");
            // eChargeItemClass is read with .Value below, so it is checked here first.
            if (clsValidate.NullValueOfValidate(clsPriceItemQry.eChargeItemClass))
                throw new CIHDDBInvalidParamExp("clsPriceItemQry.eChargeItemClass");
            if (clsValidate.NullValueOfValidate(clsPriceItemQry.strItemCode))
                throw new CIHDDBInvalidParamExp("clsPriceItemQry.strItemCode");
            if (clsValidate.NullValueOfValidate(clsListPriceItem))
                throw new CIHDDBInvalidParamExp("clsListPriceItem");

            int nRet = 0;
            try
            {
                string strHQL = @" select {0},{1},{2},{3},{4} from {5} where {6}='{7}' and {8}='{9}'";
                // Uses the same class-and-code filter as GetPriceItemList, with the class taken
                // from the query object.
                strHQL = IHDFormatSQL.FormatSQL(strHQL, "Item_Class", "Item_Code", "Item_Spec",
                      "Units", "Price", "Current_Price_List T1", "T1.Item_Class",
                      ((char)clsPriceItemQry.eChargeItemClass.Value), "T1.Item_Code", clsPriceItemQry.strItemCode.Replace("'", "''"));

                // Spec is optional here: a null or empty strItemSpec leaves the filter on class
                // and code only, so every spec of the item is returned.
                if (null != clsPriceItemQry.strItemSpec && clsPriceItemQry.strItemSpec != string.Empty)
                {
                    // FormatSQL quotes the spec and doubles its single quotes, as for the other values.
                    strHQL += IHDFormatSQL.FormatSQL(@" and {0}={1}", "T1.Item_Spec", clsPriceItemQry.strItemSpec);
                }

                nRet = clsDAO.Load(strHQL, ref clsListPriceItem);
            }
            catch (System.Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRet;
        }

        /// <summary>
        /// 获取物价项目
        /// </summary>
        /// <param name="clsPriceItemQry">物价查询条件</param>
        /// <param name="clsPriceItem">返回物价项目</param>
        /// <returns>返回查询结果数量(Int)</returns>
        public int GetPriceItem(IHDPriceItemQry clsPriceItemQry, ref IHDPriceItem clsPriceItem)
        {
            if (clsValidate.NullValueOfValidate(clsPriceItemQry))
                throw new CIHDDBInvalidParamExp("clsPriceItemQry");
            if (clsValidate.NullValueOfValidate(clsPriceItemQry.eChargeItemClass))
                throw new CIHDDBInvalidParamExp("clsPriceItemQry.eChargeItemClass");
            if (clsValidate.NullValueOfValidate(clsPriceItemQry.strItemCode))
                throw new CIHDDBInvalidParamExp("clsPriceItemQry.strItemCode");
            // Unlike GetPriceItemListBySpec, this method requires both spec and units.
            if (clsValidate.NullValueOfValidate(clsPriceItemQry.strItemSpec))
                throw new CIHDDBInvalidParamExp("clsPriceItemQry.strItemSpec");
            if (clsValidate.NullValueOfValidate(clsPriceItemQry.strItemUnits))
                throw new CIHDDBInvalidParamExp("clsPriceItemQry.strItemUnits");
            if (clsValidate.NullValueOfValidate(clsPriceItem))
                throw new CIHDDBInvalidParamExp("clsPriceItem");

            int nRet = 0;
            try
            {
                // A row matches when its spec and units equal the query values or are NULL in the
                // table; for example, spec 10ml matches rows with Item_Spec 10ml and also rows
                // with no spec at all.
                string strHQL = @"select {0},{1},{2},{3},{4} from {5} where {6}='{7}' and {8}='{9}' and ({10}='{11}' or {10} is null ) and ({12}='{13}' or {12} is null )";
                strHQL = IHDFormatSQL.FormatSQL(strHQL, "T1.Item_Class", "T1.Item_Code",
                    "T1.Item_Spec", "T1.Units", "T1.Price",
                     "Current_Price_List T1", "T1.Item_Class", ((char)clsPriceItemQry.eChargeItemClass.Value),
                    "T1.Item_Code", clsPriceItemQry.strItemCode.Replace("'", "''"), "T1.Item_Spec", clsPriceItemQry.strItemSpec.Replace("'", "''"),
                    "T1.Units", clsPriceItemQry.strItemUnits.Replace("'", "''"));

                // Rows load into a temporary list and the return value of clsDAO.Load is ignored;
                // the result comes from the list count instead.
                IHDPriceItemList TemplList = new IHDPriceItemList();
                clsDAO.Load(strHQL, ref TemplList);
                // No match yields an empty IHDPriceItem rather than null, and a result of 0.
                clsPriceItem = TemplList.Count > 0 ? TemplList[0] : new IHDPriceItem();
                // When several rows match, only the first is kept. The query has no ORDER BY, so
                // which row that is depends on the order the rows come back in. The return is 1
                // for any match.
                nRet = TemplList.Count > 0 ? 1 : 0;
            }
            catch (System.Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRet;
        }

        /// <summary>
        /// 查询物价当前价格
        /// </summary>
        /// <param name="eChargeItemClass">物价类型</param>
        /// <param name="strItemCode">物价代码</param>
        /// <param name="clsListChargeItemPrice">返回物价价格的集合</param>
        /// <returns>返回查询结果数量(Int)</returns>
        public int GetCurrentPrice(IHDEnumChargeItemClass eChargeItemClass, string strItemCode, ref IHDChargeItemPriceList clsListChargeItemPrice)
        {
            // Both arguments go through the validator before the try block, so a rejected one
            // raises CIHDDBInvalidParamExp without being logged.
            if (clsValidate.NullValueOfValidate(strItemCode))
                throw new CIHDDBInvalidParamExp("strItemCode");
            if (clsValidate.NullValueOfValidate(clsListChargeItemPrice))
                throw new CIHDDBInvalidParamExp("clsListChargeItemPrice");

            int nRet = 0;
            try
            {
                // Unlike the other lookups, this selects no Price column, only class, code, spec
                // and units, filtered on class and code.
                string strHQL = @"select T1.{0},T1.{1},T1.{2},T1.{3} from {4} where {5} = '{6}' and {7} = '{8}' ";
                strHQL = IHDFormatSQL.FormatSQL(strHQL, "Item_Class", "Item_Code", "Item_Spec",
                    "Units", "Current_Price_List T1", "T1.Item_Class", ((char)eChargeItemClass),
                    "T1.Item_Code", strItemCode.Replace("'", "''"));

                nRet = clsDAO.Load(strHQL, ref clsListChargeItemPrice);
            }
            catch (System.Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRet;
        }
    }
}
