/*
 * Loads the bed type dictionary into a caller's list. The validator stored by SetValidate checks
 * that the list exists, and the DAO passed to the constructor then fills it from an HQL query
 * sorted by serial number. SetValidate must run before GetBedTypeList, because the check calls
 * through the stored validator.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// HIS_5.3.2
    /// 2014-3-18
    /// 床位类型字典类    实现
    /// </summary>
    public class BedTypeDictRules : CIHDDBBase, IValidatenable<BedTypeDictValidate>
    {
        /// <summary>
        /// 保存床位类型字典 数据操作对象
        /// </summary>
        private BedTypeDictDAO classDictDAO;
        /// <summary>
        /// 保存床位类型字典 验证类对象
        /// </summary>
        private BedTypeDictValidate classDictValidate;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="classDictDAO"></param>
        public BedTypeDictRules(BedTypeDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable 成员
        public void SetValidate(BedTypeDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        #endregion

        /// <summary>
        /// [查询床位类型字典信息]
        /// </summary>
        /// <param name="clsListBedType">[返回床位类型字典列表]</param>
        /// <returns>[返回执行记录 该nCount小于1则执行数据添加操作失败]</returns>
        #region 查询床位类型字典信息
        public int GetBedTypeList(ref IHDBedTypeList clsListBedType)
        {
            int nCount = 0;

            // A null list throws CIHDDBInvalidParamExp here, outside the try, so that error is
            // neither logged nor wrapped.
            if (!classDictValidate.NullValueOfValidate(clsListBedType))
            {
                throw new CIHDDBInvalidParamExp("clsListBedType");
            }
            string strHQL = string.Format(@"from BedTypeDict table order by table.SerialNo");
            try
            {
                nCount = classDictDAO.Load(strHQL, ref clsListBedType);
            }
            catch (Exception ex)
            {
                // The failure is logged first and then rethrown as CIHDDBException with the
                // original exception inside.
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nCount;
        }
        #endregion

    }
}
