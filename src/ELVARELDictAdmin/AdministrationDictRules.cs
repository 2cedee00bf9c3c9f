/*
 * Reads the drug administration-route dictionary into a list the caller supplies, through a DAO
 * passed to the constructor. The validator is set separately through SetValidate, and
 * GetDrugAdminList calls it before querying, so SetValidate must run first. Any failure during
 * loading is logged and rethrown as CIHDDBException.
 */
using System;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 给药方式字典和服药方式字典
    /// </summary>
    public class AdministrationDictRules : CIHDDBBase,
        IValidatenable<AdministrationDictValidate>
    {
        private AdministrationDictDAO classDictDAO;
        /// <summary>
        /// Stays null until SetValidate assigns it.
        /// </summary>
        private AdministrationDictValidate classDictValidate;

        /// <summary>
        /// 初始化AdministrationDictRules的新实例
        /// </summary>
        public AdministrationDictRules(AdministrationDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable<AdministrationDictValidate> 成员

        /// <summary>
        /// 设置验证类
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(AdministrationDictValidate validateClass)
        {
            classDictValidate = validateClass;
        }
        #endregion

        #region 药品访问途径及药品使用方式字典表

        /// <summary>
        /// 获取药品访问途径及药品使用方式字典表数据
        /// </summary>
        /// <param name="clsListDrugAdmin">药品访问途径及药品使用方式字典表数据</param>
        /// <returns>执行成功返回大于0的数，失败返回0。</returns>
        public int GetDrugAdminList(
            ref EMRS.DataModel.IHDDrugAdminList clsListDrugAdmin)
        {
            int nRecord = 0;
            // If the validator returns false, the list is rejected as an invalid parameter before
            // any query runs.
            if (!classDictValidate.NullValueOfValidate(clsListDrugAdmin))
            {
                throw new CIHDDBInvalidParamExp("clsListDrugAdmin");
            }
            // EXCLUDE_INPUTCODE is joined into the HQL text as a LIKE pattern, so rows whose
            // InputCode matches it are left out. The four columns come back ordered by SerialNo.
            string strHql = @"select table.SerialNo,
                                     table.AdministrationCode,
                                     table.AdministrationName,
                                     table.InputCode
                                    from AdministrationDict table
                                     where table.InputCode not like '" + EXCLUDE_INPUTCODE + @"'
                                     order by table.SerialNo";
            try
            {
                nRecord = this.classDictDAO.Load(strHql, ref clsListDrugAdmin);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRecord;
        }

        #endregion
    }
}
