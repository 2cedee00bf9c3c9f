/*
 * Provides the critical-line item class dictionary list. SetValidate must run before
 * GetReckItemClassDictList, which null-checks the target list and then queries every
 * ReckItemClassDict entity; the DAO fills the list and its count is returned.
 */
using System;
using EMRS.DataModel;


namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 危急线类目字典实现类
    /// </summary>
    public class ReckItemClassDictRules : CIHDDBBase, IValidatenable<ReckItemClassDictValidate>
    {
        private ReckItemClassDictDAO classDictDAO = null;
        private ReckItemClassDictValidate classDictValidate = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="classDictDAO">危急线类目字典访问类</param>
        public ReckItemClassDictRules(ReckItemClassDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        /// <summary>
        /// 设置验证类
        /// </summary>
        /// <param name="validateClass">危急线类目验证类</param>
        public void SetValidate(ReckItemClassDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 获取危急线类目字典列表
        /// </summary>
        /// <param name="clsListReckItemClassDictInfo">危急线类目字典列表</param>
        /// <returns>成功返回相关记录数</returns>
        public Int32 GetReckItemClassDictList(ref IHDReckItemClassDictInfoList clsListReckItemClassDictInfo)
        {

            Int32 nRecordCount = 0;
            if (!this.classDictValidate.NullValueOfValidate(clsListReckItemClassDictInfo))
            {
                // Thrown outside the try block, so it is neither logged nor wrapped.
                throw new CIHDDBInvalidParamExp("clsListReckItemClassDictInfo");
            }

            //1. 检索条件
            string hql = "from ReckItemClassDict table";

            //2. 执行查询

            try
            {
                // The HQL has no select clause, so it yields whole ReckItemClassDict entities with
                // no filter and no ordering.
                nRecordCount = this.classDictDAO.Load(hql, ref clsListReckItemClassDictInfo);
            }
            catch (Exception exp)
            {
                CIHDDBBase.AddLog(exp);
                // Load failures are logged, then rethrown wrapped in CIHDDBException.
                throw new CIHDDBException(exp);
            }

            return nRecordCount;
        }
    }
}
