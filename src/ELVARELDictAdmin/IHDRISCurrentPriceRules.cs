/*
 * Builds an Oracle SQL query for the prices in force now and passes it to IHDRISCurrentPriceDAO,
 * which fills the caller's list. SetValidate must be called before SearchPriceList, which uses the
 * validator to reject a null list.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class IHDRISCurrentPriceRules : CIHDDBBase, IValidatenable<IHDRISCurrentPriceValidate>
    {
        #region FieldMemeber
        private IHDRISCurrentPriceDAO classDictDAO;
        private IHDRISCurrentPriceValidate classDictValidate;
        #endregion
        #region  构造方法
        public IHDRISCurrentPriceRules(IHDRISCurrentPriceDAO classDictDAO)
        {

            this.classDictDAO = classDictDAO;

        }
        #endregion

        public void SetValidate(IHDRISCurrentPriceValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 开始日期已过，并且(停用日期为空，或者停用日期未过)
        /// </summary>
        /// <param name="strItemCode"></param>
        /// <param name="clsListRISCurrentPrice"></param>
        public int SearchPriceList(string strItemCode, ref IHDRISCurrentPriceList clsListRISCurrentPrice)
        {
            int iCount = 0;

            // A null list throws CIHDDBInvalidParamExp before the try, so it is not logged or
            // wrapped.
            if (!classDictValidate.NullValueOfValidate(clsListRISCurrentPrice))
            {
                throw new CIHDDBInvalidParamExp("clsListRISCurrentPrice");
            }
            #region 构造sql
            //select t1.PRICE,t1.ITEM_CLASS,t1.ITEM_CODE,t1.ITEM_NAME,t1.ITEM_SPEC,t1.UNITS,t1.MEMO,t1.STOP_DATE,t1.START_DATE,t1.ENTER_DATE, t2.INPUT_CODE from Price_List t1,Price_Item_Name_Dict t2 where T1.ITEM_NAME=t2.ITEM_NAME(+)  and T1.ITEM_CLASS=t2.ITEM_CLASS(+) and sysdate>=t1.START_DATE and (sysdate<t1.STOP_DATE or t1.STOP_DATE is null)
            string strTable=string.Format("select {0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}  from {11},{12} where {13}={14}(+) and {15}={16}(+) and sysdate>={17} and (sysdate<{18} or {19} is null)",
                "T1.PRICE","T1.ITEM_CLASS","T1.ITEM_CODE","T1.ITEM_NAME","T1.ITEM_SPEC","T1.UNITS","T1.MEMO","T1.STOP_DATE","T1.START_DATE","T1.ENTER_DATE","T2.INPUT_CODE",
                "PRICE_LIST T1","PRICE_ITEM_NAME_DICT T2","T1.ITEM_NAME","T2.ITEM_NAME","T1.ITEM_CLASS","T2.ITEM_CLASS",
                "T1.START_DATE","T1.STOP_DATE","T1.STOP_DATE");
            // The query outer-joins PRICE_LIST to PRICE_ITEM_NAME_DICT on item name and class, so
            // a price with no dictionary entry still comes back with a null INPUT_CODE. The
            // sysdate tests keep only rows whose start date has passed and whose stop date is
            // empty or still ahead.
            string strSql = strTable;
            // A null or empty item code adds no filter, so all current prices are returned.
            if (strItemCode != string.Empty&&strItemCode!=null)
            {
                // Doubling single quotes keeps the code inside the literal; for example, O'K
                // becomes 'O''K'.
                strSql = strSql + string.Format(" and {0}='{1}'","T1.ITEM_CODE", strItemCode.Replace("'", "''"));
            }
            #endregion

            try
            {
                iCount = classDictDAO.Load(strSql, ref clsListRISCurrentPrice);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iCount;
        }
    }
}
