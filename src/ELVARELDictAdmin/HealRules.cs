/*
 * Rules layer for the heal dictionary. It holds a DAO given at construction and a validator set
 * afterwards through SetValidate. GetHealList checks the caller's list, runs a fixed four-column
 * HQL projection through the DAO, and logs any DAO failure and rethrows it wrapped in
 * CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 治愈情况字典
    /// </summary>
    public class HealRules : CIHDDBBase, IValidatenable<HealDictValidate>
    {
        private HealDictDAO classDictDAO;
        private HealDictValidate classDictValidate;

        public HealRules(HealDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        public void SetValidate(HealDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 获得治愈情况字典列表
        /// </summary>
        /// <param name="clsListHeal">返回治愈情况字典</param>
        /// <returns>记录数</returns>
        public int GetHealList(ref IHDHealList clsListHeal)
        {
            int result = 0;
            // SetValidate must have been called first: classDictValidate stays null until then,
            // and this call sits outside the try, so such a failure is neither logged nor wrapped.
            if (!classDictValidate.NullValueOfValidate(clsListHeal))
            {
                // A null list is rejected before any query runs; this exception is thrown outside
                // the try, so it reaches the caller unwrapped.
                throw new CIHDDBInvalidParamExp("clsListHeal");
            }
            // The DAO reads the four columns in this order.
            string strHql = "select table.SerialNo,table.HealCode,table.HealName,table.InputCode from HealDict table";
            try
            {
                result = classDictDAO.Load(strHql, ref clsListHeal);
            }
            catch (Exception eOrig)
            {
                AddLog(eOrig);
                // The original exception goes into the wrapper, after it has been logged through
                // the base class's AddLog.
                throw new CIHDDBException(eOrig);
            }
            return result;
        }
    }
}
