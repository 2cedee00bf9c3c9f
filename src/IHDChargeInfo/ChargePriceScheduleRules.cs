/*
 * Looks up one charge price schedule by charge type through ChargePriceScheduleDAO and copies its
 * special indicator, price coefficients and type into an IHDChangePriceSchedule. It returns 1 when
 * a row is found and 0 otherwise, and creates the output object when the caller passes null. Every
 * failure, including the empty-parameter check, is logged and rethrown as CIHDDBException.
 */
using System;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;
using DataDeal.LANNEVELChargeInfo;

namespace DataDeal.IHDChargeInfo
{
    /// <summary>
    /// 收费价目规则
    /// </summary>
    public class ChargePriceScheduleRules : CIHDDBBase, IValidatenable<ChargePriceScheduleValidate>
    {
        ChargePriceScheduleDAO classDictDAO = null;
        ChargePriceScheduleValidate classDictValidate = null;

        /// <summary>
        /// The DAO supplied here is used for every lookup.
        /// </summary>
        public ChargePriceScheduleRules(ChargePriceScheduleDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        //下属对象的自检，父对象调用
        public void SetValidate(ChargePriceScheduleValidate validateClass)
        {
            classDictValidate = validateClass;
        }

        #region IChargePriceSchedule 成员

        /// <summary>
        /// 返回收费价目对象
        /// </summary>
        /// <param name="strChargeType">收费类别</param>
        /// <param name="clsChangePriceSchedule">收费价目对象</param>
        /// <returns>执行语句的条数</returns>
        public int GetChangePriceSchedule(string strChargeType,ref IHDChangePriceSchedule clsChangePriceSchedule)
        {
            int nRet = 0;

            try
            {
                // This check is inside the try block, so CIHDDBInvalidParamExp is logged and
                // reaches the caller wrapped in CIHDDBException.
                if (strChargeType == null||strChargeType==string.Empty)
                    throw new CIHDDBInvalidParamExp("strChargeType");

                // The object is created before the lookup, so the caller gets an empty object even
                // when no row matches.
                if (clsChangePriceSchedule == null)
                    clsChangePriceSchedule = new IHDChangePriceSchedule();

                ChargePriceSchedule clsCharge = classDictDAO.Load(strChargeType);
                if (clsCharge != null)
                {
                    clsChangePriceSchedule.nChargeSpecialIndicator = (int?)clsCharge.ChargeSpecialIndicator; 
                    clsChangePriceSchedule.nPriceCoeffDenominator = (int?)clsCharge.PriceCoeffDenominator;
                    clsChangePriceSchedule.nPriceCoeffNumerator= (int?)clsCharge.PriceCoeffNumerator;
                    clsChangePriceSchedule.strChargeType = clsCharge.ChargeType;
                    // 1 means one schedule was found and copied; the object is left untouched and
                    // 0 is returned when none is found.
                    nRet = 1;
                }
            }
            catch (Exception ex)
            {
                //记录日志
                CIHDDBBase.AddLog(ex);
                //再向上抛异常
                throw new CIHDDBException(ex);
            }

            return nRet;
        }

        #endregion
    }
}
