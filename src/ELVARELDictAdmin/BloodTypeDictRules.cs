/*
 * Serves the blood type dictionary list: once SetValidate has supplied the validator,
 * GetBloodTypeList checks the target list, builds a fixed HQL projection and hands both to the
 * DAO, returning the DAO's count. Calling GetBloodTypeList before SetValidate fails with a
 * NullReferenceException, which is not logged because the check runs outside the try block.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
	/// 血型字典业务规则实现类
	/// </summary>
    public class BloodTypeDictRules : CIHDDBBase, IValidatenable<BloodTypeDictValidate>
    {
        #region 成员

        /// <summary>
        /// 访问辅助类
        /// </summary>
        private BloodTypeDictDAO classDictDAO = null;

        /// <summary>
        /// 验证类
        /// </summary>
        private BloodTypeDictValidate classDictValidate = null;
        #endregion

        #region 方法
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="classDictDAO">血型字典访问类</param>
        public BloodTypeDictRules(BloodTypeDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        /// <summary>
        /// 实现接口方法。设置验证类
        /// </summary>
        /// <param name="validateClass">验证类</param>
        public void SetValidate(BloodTypeDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 获取血型字典列表
        /// </summary>
        /// <param name="clsListBloodType">血型字典列表</param>
        /// <returns>成功时返回获取成功记录数</returns>
        public Int32 GetBloodTypeList(ref IHDBloodTypeList clsListBloodType)
        {
            Int32 nRecordCount = 0;
            //1. 校验对象与血型字典是否存在
            if (!this.classDictValidate.NullValueOfValidate(clsListBloodType))
            {
                throw new CIHDDBInvalidParamExp("clsListBloodType");
            }
            //2. 检索条件
            string hql = "select table.SerialNo,table.BloodTypeCode,table.BloodTypeName from BloodTypeDict table";

            //3. 执行查询
            try
            {
                // The HQL selects three columns, so each result row is an array of SerialNo,
                // BloodTypeCode and BloodTypeName in that order, not an entity.
                nRecordCount = this.classDictDAO.Load(hql, ref clsListBloodType);
            }
            catch (Exception exp)
            {
                CIHDDBBase.AddLog(exp);
                // Any failure in the load is logged first and then rethrown as a CIHDDBException
                // built from the original exception.
                throw new CIHDDBException(exp);
            }
            return nRecordCount;
        }
        #endregion
    }
}
