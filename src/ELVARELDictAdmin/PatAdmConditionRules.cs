/*
 * Rules layer for the admission-condition dictionary. It takes its DAO in the constructor and its
 * validator through SetValidate, which must come before any query. GetPatAdmConditionList rejects
 * a null list, loads all entities through the DAO, and logs any DAO failure and rethrows it as
 * CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 病人入院病情字典
    /// </summary>
    public class PatAdmConditionRules : CIHDDBBase, IValidatenable<PatAdmConditionDictValidate>
    {
        private PatAdmConditionDictDAO classDictDAO;
        private PatAdmConditionDictValidate classDictValidate;

        public PatAdmConditionRules(PatAdmConditionDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        public void SetValidate(PatAdmConditionDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 获得病人入院病情字典列表
        /// </summary>
        /// <param name="clsListPatAdmCondition">返回病人入院病情字典</param>
        /// <returns>记录数</returns>
        public int GetPatAdmConditionList(ref IHDPatAdmConditionList clsListPatAdmCondition)
        {
            int result = 0;
            // classDictValidate is null until SetValidate runs, and this check sits outside the
            // try, so calling in the wrong order throws without being logged.
            if (!classDictValidate.NullValueOfValidate(clsListPatAdmCondition))
            {
                throw new CIHDDBInvalidParamExp("clsListPatAdmCondition");
            }
            // This query selects whole entities rather than a column projection, so the DAO
            // receives mapped objects instead of object arrays.
            string strHql = "from PatAdmConditionDict table";
            try
            {
                result = classDictDAO.Load(strHql, ref clsListPatAdmCondition);
            }
            catch (Exception eOrig)
            {
                AddLog(eOrig);
                // Only failures from inside the DAO are wrapped; the parameter exception above
                // passes to the caller as it is.
                throw new CIHDDBException(eOrig);
            }
            return result;
        }
    }
}
