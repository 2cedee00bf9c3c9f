/*
 * Inserts a list of outpatient medical records through OutpMrDAO.SaveList. SetValidate has to be
 * called first, because the null check on the list uses the validator it stores.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDDiagTreatAdmin
{
    #region 操作规则
    /// <summary>
    /// instruction：门诊病历记录业务逻辑实现类
    /// </summary>
    public class OutpMrRules:CIHDDBBase, IValidatenable<OutpMrValidate>
    {
        #region 声明变量
        private OutpMrDAO clsDAO;
        #endregion

        #region 实现接口
        private OutpMrValidate clsValidate;
        public void SetValidate(OutpMrValidate validateClass)
        {
            clsValidate = validateClass;
        }
        #endregion

        #region 构造方法
        public OutpMrRules(OutpMrDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }
        #endregion

        #region 【新增】门诊病历记录
        /// <summary>
        /// 描述：按门诊病历记录列表批量插入，当任何一条数据库操作出现错误时提示异常。
        /// </summary>
        /// <param name="clsListOutpMR">EMRS.DataModel.IHDOutpMRList</param>
        /// <returns>操作影响的记录数</returns>
        public int InsertOutpMRs(IHDOutpMRList clsListOutpMR)
        {
            int nReturn = 0;
            // This check is outside the try, so a missing list reaches the caller as
            // CIHDDBInvalidParamExp without being logged, and an unset validator fails here with
            // NullReferenceException.
            if (clsValidate.NullValueOfValidate(clsListOutpMR)) throw new CIHDDBInvalidParamExp("clsListOutpMR");
            try
            {
                // The count from SaveList is returned as is.
                nReturn = clsDAO.SaveList(clsListOutpMR);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nReturn;
        }
        #endregion
    }
    #endregion
}
