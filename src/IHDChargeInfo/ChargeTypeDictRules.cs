using System;
using EMRS.DataModel;
using ModelMapping;
using DataDeal.LANNEVELChargeInfo;
using NHibernate;

namespace DataDeal.IHDChargeInfo
{
    /// <summary>
    /// This class able to deal with:
    ///    1.获取该费用类别的收费价格标准指示符
    /// </summary>
    public class ChargeTypeDictRules : CIHDDBBase, IValidatenable<ChargeTypeDictValidate>
    {
        #region Properties

        // for data access
        private ChargeTypeDictDAO classDictDAO;

        // for data validation
        private ChargeTypeDictValidate classDictValidate;
        #endregion

        #region Methodss
        /// <summary>
        /// Constructor of class ChargeTypeDictRules.
        /// </summary>
        public ChargeTypeDictRules(ChargeTypeDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        /// <summary>
        /// Set the class to validate.
        /// </summary>
        public void SetValidate(ChargeTypeDictValidate validateClass)
        {
            classDictValidate = validateClass;
        }

        /// <summary>
        /// get  the  current charge type price  indicator .
        /// </summary>
        ///  <param name="strChargeType"> current charge type.</param> 
        ///  <param name="nPriceIndicator">price indicator</param> 
        ///  /// <returns>0 false</returns>
        ///  /// <returns>1 success</returns>
        public int GetPriceIndicator(string strChargeType, ref int nPriceIndicator)
        {
            // The result stays 0 when the charge type is unknown or has no price indicator;
            // nPriceIndicator is then left as passed in.
            int ret = 0;
            try
            {
                if (strChargeType == null || strChargeType == String.Empty)
                    throw new CIHDDBInvalidParamExp("strChargeType");
                ChargeTypeDict feeType = classDictDAO.Load(strChargeType);
                    // Both a missing dictionary row and a null indicator count as not found, not
                    // as an error.
                    if (feeType != null && feeType.ChargePriceIndicator != null)
                    {
                        // The nullable indicator is cast to int only after the null check above,
                        // so this cast cannot fail on null.
                        nPriceIndicator = (int)feeType.ChargePriceIndicator;
                        ret = 1;
                    }
            }
            catch (Exception e)
            {
                // Exceptions, including the invalid parameter check, are logged and rethrown
                // wrapped, so 0 always means not found.
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return ret;
        }
        #endregion
    }
}
