/*
 * Looks up the special exception rule for one charge item and copies it into the caller's result
 * object. The four inputs build a composite key that the injected DAO loads. A found row is mapped
 * field by field and yields 1, and a missing one yields 0. A validator can be attached through
 * SetValidate, and every failure inside the lookup is logged and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;
using ModelMapping;
using DataDeal.IHDChargeInfo;

namespace DataDeal.LANNEVELChargeInfo
{
    /// <summary>
    /// 类名：ChargeSpecialExceptDictRules
    /// 功能说明：收费特殊规则定义业务规则处理
    /// </summary>
    public class ChargeSpecialExceptDictRules : CIHDDBBase, IValidatenable<ChargeSpecialExceptDictValidate>
    {
        private ChargeSpecialExceptDictDAO classDictDAO;
        private ChargeSpecialExceptDictValidate classDictValidate;

        #region 构造方法
        public ChargeSpecialExceptDictRules(ChargeSpecialExceptDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        #endregion

        #region 定义初始化对象
        /// <summary>
        /// Stores the validator for this rules object; the constructor leaves it null until this is
        /// called.
        /// </summary>
        public void SetValidate(ChargeSpecialExceptDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        #endregion

        /// <summary>
        /// 获取收费特殊例外信息
        /// </summary>
        /// <param name="strChargeType">费用类别</param>
        /// <param name="eChargeItemClass">收费类别</param>
        /// <param name="strItemCode">项目代码</param>
        /// <param name="strItemSpec">项目规格</param>
        /// <param name="clsChargeSpecialExcept">收费特殊规则信息[出参]</param>
        /// <returns>0-失败，1-成功</returns>
        public int GetChargeSpecialExcept(string strChargeType,
            LANNEVELEnumChargeItemClass eChargeItemClass, string strItemCode,
            string strItemSpec, ref LANNEVELChargeSpecialExcept clsChargeSpecialExcept)
        {
            int nRet = 0;
            try
            {
                #region 参数合法性检查
                //参数合法性检查
                if (strChargeType == null || strChargeType == string.Empty)
                    throw new CIHDDBInvalidParamExp("strChargeType");
                if (strItemCode == null || strItemCode == string.Empty)
                    throw new CIHDDBInvalidParamExp("strItemCode");
                if (strItemSpec == null || strItemSpec == string.Empty)
                    throw new CIHDDBInvalidParamExp("strItemSpec");
                #endregion

                // A null result object is replaced before the lookup, so the caller gets a fresh
                // empty object back even when no rule is found.
                if (clsChargeSpecialExcept == null)
                    clsChargeSpecialExcept = new LANNEVELChargeSpecialExcept();

                ChargeSpecialExceptDictId id = new ChargeSpecialExceptDictId();
                id.ChargeType = strChargeType;
                // The enum's numeric value is stored as a one-character code, so a member whose
                // value is 65 becomes "A".
                id.ItemClass = ((char)(int)eChargeItemClass).ToString();
                id.ItemCode = strItemCode;
                id.ItemSpec = strItemSpec;
                ChargeSpecialExceptDict clsChargeSpecialExceptDict = classDictDAO.Load(id);

                // When nothing is found, nRet stays 0 and the result object keeps whatever it held
                // before.
                if (clsChargeSpecialExceptDict != null)
                {
                    // A null free limit stays null instead of becoming zero.
                    clsChargeSpecialExcept.dFreeLimit = (clsChargeSpecialExceptDict.FreeLimit==null)?null:(double?)clsChargeSpecialExceptDict.FreeLimit;
                    // Mapping back reverses the key encoding and turns the stored one-character
                    // code into the enum.
                    clsChargeSpecialExcept.eChargeItemClass = DataTransactionMethod.GetEnumValue<LANNEVELEnumChargeItemClass>(DataTransactionMethod.GetCharValue(clsChargeSpecialExceptDict.Id.ItemClass));
                    clsChargeSpecialExcept.nProportionDenominator = DataTransactionMethod.GetIntValue(clsChargeSpecialExceptDict.ProportionDenominator);
                    clsChargeSpecialExcept.nProportionNumerator = DataTransactionMethod.GetIntValue(clsChargeSpecialExceptDict.ProportionNumerator);
                    clsChargeSpecialExcept.strChargeType = clsChargeSpecialExceptDict.Id.ChargeType;
                    clsChargeSpecialExcept.strItemCode = clsChargeSpecialExceptDict.Id.ItemCode;
                    clsChargeSpecialExcept.strItemSpec = clsChargeSpecialExceptDict.Id.ItemSpec;
                    nRet = 1;
                }
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRet;
        }
    }
}
