/*
 * Loads the medical record quality dictionary for a caller. SetValidate must supply the validator
 * first. GetMRQualityList rejects a list the validator refuses and builds an HQL projecting serial
 * number, quality code, quality name and input code from MrQualityDict. MrQualityDictDAO runs that
 * HQL and reads the columns by position.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 说明：病历质量字典业务规则。
    /// </summary>
    public class MrQualityDictRules : CIHDDBBase, IValidatenable<MrQualityDictValidate>
    {
        private MrQualityDictDAO classDictDAO;//字典表的数据感知类
        /// <summary>
        /// Null until SetValidate; GetMRQualityList dereferences it, so the validator must be set
        /// first.
        /// </summary>
        private MrQualityDictValidate classDictValidate = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="classDictDAO">病历质量字典表的数据感知类</param>
        public MrQualityDictRules(MrQualityDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable<MrQualityDictValidate> 成员
        /// <summary>
        /// 设置业务规则类验证规则。
        /// </summary>
        /// <param name="validateClass">MrQualityDictValidate对象</param>
        public void SetValidate(MrQualityDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 获取病历质量列表。
        /// </summary>
        /// <param name="clsListMRQuatity">输出参数，病历质量列表。</param>
        /// <returns></returns>
        public int GetMRQualityList(ref IHDMRQualityList clsListMRQuatity)
        {
            int nSuccess = 0;
            //验证输入的参数
            if (this.classDictValidate.NullValueOfValidate(clsListMRQuatity) == false)
            {
                throw new CIHDDBInvalidParamExp("clsListMRQuatity");
            }
            //拼HQL
            string strHQL = string.Format("select {0},{1},{2},{3} from {4}", 
                "table.SerialNo", "table.MrQualityCode", "table.MrQualityName", "table.InputCode", "MrQualityDict table");

            // The HQL above lists its columns in the order MrQualityDictDAO.Load reads them,
            // row[0] to row[3]; reordering them would shift every mapped field.
            try
            {
                //查询病历质量字典
                nSuccess = this.classDictDAO.Load(strHQL, ref clsListMRQuatity);
            }
            catch (Exception ex)
            {
                // Query errors are logged, then rethrown wrapped in CIHDDBException.
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nSuccess;
        }
        #endregion
    }
}
