/*
 * Loads the diagnosis and treatment group dictionary into a caller's list. The validator stored by
 * SetValidate checks that the list is not null, and the DAO given to the constructor fills it. The
 * query projects four columns rather than whole entities, so the DAO receives positional rows.
 * SetValidate must be called first, since the check reads the stored validator. Query failures are
 * logged and rethrown as CIHDDBException.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// HIS_5.3.2 
    /// 2012-3-18 
    /// 诊疗组字典表 类实现
    /// </summary>
    public class DiagCompGroupDictRules : CIHDDBBase, IValidatenable<DiagCompGroupDictValidate>
    {
        /// <summary>
        /// 保存诊查组字典 数据操作
        /// </summary>
        private DiagCompGroupDictDAO classDictDAO;
        /// <summary>
        /// 保存诊查组字典 验证类
        /// </summary>
        private DiagCompGroupDictValidate classDictValidate;

        /// <summary>
        /// 构造方法 初始化成员
        /// </summary>
        /// <param name="classDictDAO"></param>
        public DiagCompGroupDictRules(DiagCompGroupDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable 成员
        public void SetValidate(DiagCompGroupDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        #endregion

        /// <summary>
        /// [查询诊疗组字典信息]
        /// </summary>
        /// <param name="clsListDiagComp">[返回诊疗组信息列表]</param>
        /// <returns>[返回执行记录 该nCount小于1则执行数据添加操作失败]</returns>
        #region 查询诊疗组字典信息
        public int GetDiagCompList(ref IHDDiagCompList clsListDiagComp)
        {
            int nCount = 0;

            // A null list is rejected before the try block, so this parameter error is not logged.
            if (!classDictValidate.NullValueOfValidate(clsListDiagComp))
            {
                throw new CIHDDBInvalidParamExp("clsListDiagComp");
            }

            string strHQL = "select {0},{1},{2},{3} from {4}";
            // Filled in, the text reads select
            // table.DiagCompGroupCode,table.DiagCompGroupName,table.SerialNo,table.InputCode from
            // DiagCompGroupDict table. There is no order by, so row order is left to the database.
            strHQL = string.Format(strHQL,
                "table.DiagCompGroupCode",
                "table.DiagCompGroupName",
                "table.SerialNo",
                "table.InputCode",
                "DiagCompGroupDict table");
            try
            {
                nCount = classDictDAO.Load(strHQL, ref clsListDiagComp);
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
