/*
 * Looks up the special pricing entry for one charge type, item class, item code and item spec, and
 * copies it into an IHDChargeSpecialExcept for the caller. GetChargeSpecialItem checks its text
 * arguments, builds the composite ChargeSpecialItemDictId key, loads the row through the DAO given
 * to the constructor, and converts the row's fields with DataTransactionMethod helpers. It returns
 * 1 when a row is found and 0 when none matches.
 */
using System;
using System.Windows;
using EMRS.DataModel;
using ModelMapping;
using DataDeal.LANNEVELChargeInfo;
using NHibernate;

namespace DataDeal.IHDChargeInfo
{
    /// <summary>
    /// This class able to deal with:
    ///    1.获取项目属性
    /// </summary>
    public class ChargeSpecialItemDictRules : CIHDDBBase,IValidatenable<ChargeSpecialItemDictValidate>
    {
        #region Properties
        // for data access
        private ChargeSpecialItemDictDAO classDictDAO;

        // for data validation
        private ChargeSpecialItemDictValidate classDictValidate;
        

        #endregion

        #region Methodss
        /// <summary>
        /// Constructor of class ChargeSpecialItemDictRules.
        /// </summary>
        public ChargeSpecialItemDictRules(ChargeSpecialItemDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        /// <summary>
        /// Set the class to validate.
        /// </summary>
        public void SetValidate(ChargeSpecialItemDictValidate validateClass)
        {
            classDictValidate = validateClass;
        }


        /// <summary>
        /// get specail item.
        /// </summary>
        /// <param name="strChargeType"> current charge type.</param>
        /// <param name="eChargeItemClass">item class.</param>
        /// <param name="strItemCode">item code .</param>
        /// <param name="strItemSpec">item spec .</param>
        /// <param name="clsChargeSpecialExcept">special item.</param>
        /// <returns>
        /// 1: success 
        /// 0: failed</returns>
        public int GetChargeSpecialItem(string strChargeType, IHDEnumChargeItemClass eChargeItemClass,
            string strItemCode, string strItemSpec,ref IHDChargeSpecialExcept clsChargeSpecialExcept)
        {
            int ret = 0;
            try
            {
                // Each null or empty argument raises CIHDDBInvalidParamExp inside the try block,
                // so the caller receives it logged and wrapped in CIHDDBException rather than as
                // the parameter exception itself.
                if (strChargeType == null || strChargeType == String.Empty)
                    throw new CIHDDBInvalidParamExp("strChargeType");
                if (strItemCode == null || strItemCode == String.Empty)
                    throw new CIHDDBInvalidParamExp("strItemCode");
                if (strItemSpec == null || strItemSpec == String.Empty)
                    throw new CIHDDBInvalidParamExp("strItemSpec");
                // A null result object is replaced so that it can be filled; the caller gets the
                // new instance through ref even when no row is found.
                if (clsChargeSpecialExcept == null)
                    clsChargeSpecialExcept = new IHDChargeSpecialExcept();

                ChargeSpecialItemDictId chargeSpecialItemDictId = new ChargeSpecialItemDictId();
                chargeSpecialItemDictId.ChargeType = strChargeType;
                // The enum's integer value is stored as a one-character string, so a member with
                // value 65 becomes "A"; GetCharValue below reads it back the other way.
                chargeSpecialItemDictId.ItemClass = ((char)(int)eChargeItemClass).ToString();
                chargeSpecialItemDictId.ItemCode = strItemCode;
                chargeSpecialItemDictId.ItemSpec = strItemSpec;
                // Load takes the full four-part key, so a row is returned only when all four parts
                // match.
                ChargeSpecialItemDict chargeSpecialItemDict = classDictDAO.Load(chargeSpecialItemDictId);
                // When no row matches, ret stays 0 and clsChargeSpecialExcept keeps the values it
                // already had.
                if (chargeSpecialItemDict != null)
                {
                    clsChargeSpecialExcept.dFreeLimit = (double?)chargeSpecialItemDict.FreeLimit;
                    // The item class is read back from the loaded row's key, not from the
                    // argument.
                    clsChargeSpecialExcept.eChargeItemClass = 
                        DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>
                        (DataTransactionMethod.GetCharValue(chargeSpecialItemDict.Id.ItemClass));
                    clsChargeSpecialExcept.nProportionDenominator = 
                        DataTransactionMethod.GetIntValue(chargeSpecialItemDict.ProportionDenominator);
                    clsChargeSpecialExcept.nProportionNumerator = 
                        DataTransactionMethod.GetIntValue(chargeSpecialItemDict.ProportionNumerator);
                    clsChargeSpecialExcept.strChargeType = chargeSpecialItemDict.Id.ChargeType;
                    clsChargeSpecialExcept.strItemCode = chargeSpecialItemDict.Id.ItemCode;
                    clsChargeSpecialExcept.strItemSpec = chargeSpecialItemDict.Id.ItemSpec;
                    ret = 1;
                }

            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return ret;
        }

        #endregion
    }
}
