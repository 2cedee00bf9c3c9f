/*
 * Loads the wound grade dictionary into a caller's list. The validator stored by SetValidate
 * rejects a null list, and the DAO given to the constructor then fills it from a four-column HQL
 * projection. SetValidate must run before GetWoundGradeList, since the check calls the stored
 * validator. Load failures are logged and rethrown as CIHDDBException, while a null list fails
 * earlier, outside the try.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// HIS_5.3.2
    /// 2014-3-18
    /// 切口愈合等级字典表 类实现
    /// </summary>
    public class WoundGradeDictRules : CIHDDBBase, IValidatenable<WoundGradeDictValidate>
    {
        /// <summary>
        /// 保存创口等级字典 数据操作
        /// </summary>
        private WoundGradeDictDAO classDictDAO;
        /// <summary>
        /// 保存创口等级字典 验证类
        /// </summary>
        private WoundGradeDictValidate classDictValidate;

        /// <summary>
        /// 构造方法初始化成员
        /// </summary>
        /// <param name="classDictDAO"></param>
        public WoundGradeDictRules(WoundGradeDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable 成员
        public void SetValidate(WoundGradeDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        #endregion

        /// <summary>
        /// [查询创口等级字典信息]
        /// </summary>
        /// <param name="clsListWoundGrade">[返回创口等级字典列表]</param>
        /// <returns>[返回执行记录 该nCount小于1则执行数据添加操作失败]</returns>
        #region 查询创口等级字典信息
        public int GetWoundGradeList(ref IHDWoundGradeList clsListWoundGrade)
        {
            int nCount = 0;

            // Throwing here, before the try, keeps a bad parameter from being logged as a data
            // failure.
            if (!classDictValidate.NullValueOfValidate(clsListWoundGrade))
            {
                throw new CIHDDBInvalidParamExp("clsListWoundGrade");
            }

            // The columns come out in this order: serial number, code, name, input code. Unlike
            // the diagnosis group query, serial number comes first. No order by is given, so the
            // database decides row order.
            string strHQL = string.Format(@"select {0},{1},{2},{3} from {4}",
                "table.SerialNo",
                "table.WoundGradeCode",
                "table.WoundGradeName",
                "table.InputCode",
                "WoundGradeDict table");
       
            try
            {
                nCount = classDictDAO.Load(strHQL, ref clsListWoundGrade);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nCount;
        }
        #endregion

    }
}
