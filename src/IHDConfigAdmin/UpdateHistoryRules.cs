/*
 * Records one program update, with the application name, IP, old version and new version, through
 * UpdateHistoryDAO. SetValidate must be called before InsertUpdateHistory, because the argument
 * checks use the validator it stores.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// instruction：程序更新历史业务逻辑实现类
    /// </summary>
    public class UpdateHistoryRules : CIHDDBBase, IValidatenable<UpdateHistoryValidate>
    {
        #region 声明变量
        private UpdateHistoryDAO clsDAO;
        private UpdateHistoryValidate clsValidate;
        #endregion

        #region 构造方法
        public UpdateHistoryRules(UpdateHistoryDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }
        #endregion

        #region 实现接口
        public void SetValidate(UpdateHistoryValidate validateClass)
        {
            clsValidate = validateClass;
        }
        #endregion

        #region 【新增】更新历史
        /// <summary>
        /// 描述：记录一次程序更新，当任何参数为空或数据库操作出现错误时提示异常。
        /// </summary>
        /// <param name="strAppName">程序名称</param>
        /// <param name="strIP">IP地址</param>
        /// <param name="strOldVer">旧版本</param>
        /// <param name="strNewVer">新版本</param>
        /// <returns>操作结果</returns>
        public int InsertUpdateHistory(string strAppName, string strIP, string strOldVer, string strNewVer)
        {
            // These checks run outside the try, so a missing value reaches the caller as
            // CIHDDBInvalidParamExp without being logged; a validator never set through
            // SetValidate causes a NullReferenceException here.
            if (clsValidate.NullValueOfValidate(strAppName)) throw new CIHDDBInvalidParamExp("strAppName");
            if (clsValidate.NullValueOfValidate(strIP)) throw new CIHDDBInvalidParamExp("strIP");
            if (clsValidate.NullValueOfValidate(strOldVer)) throw new CIHDDBInvalidParamExp("strOldVer");
            if (clsValidate.NullValueOfValidate(strNewVer)) throw new CIHDDBInvalidParamExp("strNewVer");

            int nReturn = 0;
            try
            {
                // Whatever Save returns is passed back unchanged, and any exception from it is
                // logged and rethrown as CIHDDBException.
                nReturn = clsDAO.Save(strAppName, strIP, strOldVer, strNewVer);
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
}
