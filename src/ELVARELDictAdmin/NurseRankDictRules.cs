/*
 * Loads the nurse rank dictionary into a caller's list, sorted by serial number. The validator
 * passed to SetValidate checks the list, and the DAO supplied to the constructor runs the HQL and
 * fills it. SetValidate has to come before GetRankInfoList, because the null check goes through
 * that stored validator.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// HIS_5.3.2
    /// 2014-3-18
    /// 护理等级字典 业务实现类
    /// NurseRankDictDAO
    /// </summary>
    public class NurseRankDictRules : CIHDDBBase, IValidatenable<NurseRankDictValidate>
    {
        /// <summary>
        /// 保存护理等级字典 数据操作类对象
        /// </summary>
        private NurseRankDictDAO classDictDAO;

        /// <summary>
        /// 保存护理等级字典 验证类对象
        /// </summary>
        private NurseRankDictValidate classDictValidate;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="classDictDAO"></param>
        public NurseRankDictRules(NurseRankDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable 成员
        public void SetValidate(NurseRankDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        #endregion

        /// <summary>
        /// [查询护理等级字典信息]
        /// </summary>
        /// <param name="clsListRankInfo">[返回护理等级列表]</param>
        /// <returns>[返回执行记录 该nCount小于1则执行数据添加操作失败]</returns>
        #region 查询护理等级字典信息
        public int GetRankInfoList(ref IHDRankInfoList clsListRankInfo)
        {
            int nCount = 0;

            // A null list throws CIHDDBInvalidParamExp before the try, so it reaches the caller
            // unlogged and unwrapped.
            if (!classDictValidate.NullValueOfValidate(clsListRankInfo))
            {
                throw new CIHDDBInvalidParamExp("clsListRankInfo");
            }
            string strHQL = string.Format(@"from NurseRankDict table order by table.SerialNo");
            try
            {
                // The HQL returns whole NurseRankDict entities, and the returned count comes
                // straight from the DAO.
                nCount = classDictDAO.Load(strHQL, ref clsListRankInfo);
            }
            catch (Exception ex)
            {
                // Load errors are written to the log and then rethrown inside CIHDDBException.
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nCount;
        }
        #endregion
    }
}
