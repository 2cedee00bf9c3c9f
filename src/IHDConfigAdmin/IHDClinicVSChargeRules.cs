/*
 * Loads the charge items tied to one clinic item by building an HQL join and handing it to the
 * DAO. SetValidate has to be called before GetClinicVSCharge, which reads the validator first.
 */
using System;
using ModelMapping;
using EMRS.DataModel;


namespace DataDeal.IHDConfigAdmin
{
    public class IHDClinicVSChargeRules : CIHDDBBase, IValidatenable<IHDClinicVSChargeValidate>
    {
        #region 1、内部变量

        private IHDClinicVSChargeDAO clsDAO;
        private IHDClinicVSChargeValidate clsValidate;
        #endregion

        #region 2、构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public IHDClinicVSChargeRules(IHDClinicVSChargeDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }
        #endregion

        #region 3、设置验证操作
        /// <summary>
        /// 设置验证操作
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(IHDClinicVSChargeValidate validateClass)
        {
            this.clsValidate = validateClass;
        }
        #endregion

        #region 4、加载门诊计费对应关系信息
        /// <summary>
        /// 加载门诊计费对应关系信
        /// </summary>
        /// <param name="eClinicItemClass"></param>
        /// <param name="strClinicItemCode"></param>
        /// <param name="clsListClinicVSCharge"></param>
        /// <returns></returns>
        public int GetClinicVSCharge(IHDEnumClinicItemClass eClinicItemClass, string strClinicItemCode, ref IHDClinicVSChargeList clsListClinicVSCharge)
        {
            // Here the validator returning true means the value is missing; these checks run
            // outside the try, so their exceptions are not wrapped.
            if (clsValidate.NullValueOfValidate(strClinicItemCode))
                throw new CIHDDBInvalidParamExp("strClinicItemCode");
            if (clsValidate.NullValueOfValidate(clsListClinicVSCharge))
                throw new CIHDDBInvalidParamExp("clsListClinicVSCharge");
            int nRecordCount = 0;
            try
            {
                // Single quotes are doubled because the code is placed inside a quoted literal; an
                // item code A'B becomes A''B.
                string strSafeItemCode = strClinicItemCode == null ? null : strClinicItemCode.Replace("'", "''");
                // Each result row pairs a ClinicVsCharge entity with the item name from the price
                // name dictionary, keeping only rows whose StdIndicator is 1.
                string strHql = "select T1,T2.Id.ItemName from {0},{1}  where {2} = {3} and {4} = {5} and {6} = '{7}' and {8} = '{9}' and {10} = 1";
                // The clinic item class enters the query as its char value, inside quotes.
                strHql = IHDFormatSQL.FormatSQL(strHql, new object[] { "ClinicVsCharge T1", "PriceItemNameDict T2", "T1.ChargeItemClass", "T2.Id.ItemClass", "T1.ChargeItemCode", "T2.ItemCode", "T1.Id.ClinicItemClass", ((char)eClinicItemClass), "T1.Id.ClinicItemCode",strSafeItemCode, "T2.StdIndicator" });
                nRecordCount = clsDAO.Load(strHql, ref clsListClinicVSCharge);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRecordCount;
        }

        #endregion
    }
}
