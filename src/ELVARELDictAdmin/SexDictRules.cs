/*
 * Rules for two dictionary lookups, the sex dictionary and the isolation-indicator dictionary.
 * Each class takes its DAO in the constructor and gets its validator later through SetValidate.
 * SetValidate must be called before the Get...List method, because that method calls the validator
 * first. Each query method checks that the target list is not null and runs a fixed query through
 * the DAO's Load, which fills the list. It then returns whatever Load returns. Database errors are
 * logged and rethrown wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    #region 性别字典
    /// <summary>
    ///  性别字典
    /// </summary>
    public class SexDictRules : CIHDDBBase, IValidatenable<SexDictValidate>
    {
        /// <summary>
        /// The DAO is supplied once in the constructor and used for every query this instance runs.
        /// </summary>
        private SexDictDAO classDictDAO;
        /// <summary>
        /// Stays null until SetValidate is called. GetSexList dereferences it without a check.
        /// </summary>
        private SexDictValidate classDictValidate;
        /// <summary>
        /// 构造函数，将获取到的DAO类保存在成员变量中
        /// </summary>
        /// <param name="classDictDAO">待保存DAO类</param>
        public SexDictRules(SexDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable<SexDictValidate> 成员
        /// <summary>
        ///获取检验类
        /// </summary>
        /// <param name="validateClass">检验类</param>
        public void SetValidate(SexDictValidate validateClass)
        {
            // Must run before GetSexList, which calls NullValueOfValidate on this field.
            this.classDictValidate = validateClass;
        }

        #endregion

        #region 获取性别列表
        /// <summary>
        ///获取性别列表 
        /// </summary>
        /// <param name="clsListSex">IHDSexList对象，用于保存集合信息</param>
        /// <returns>返回值=1：操作成功；返回值=0：操作失败</returns>
        public int GetSexList(ref IHDSexList clsListSex)
        {
            int result = 0;
            // The check sits outside the try block. A null list therefore raises
            // CIHDDBInvalidParamExp directly, unlogged and not wrapped in CIHDDBException.
            if (!this.classDictValidate.NullValueOfValidate(clsListSex))
            {
                throw new CIHDDBInvalidParamExp("clsListSex");
            }

            // Selects four columns, in a fixed order, from SexDict under the alias "table". The
            // DAO's Load is what maps them into the list.
            string strSql = "select table.SerialNo,table.SexCode,table.SexName,table.InputCode from SexDict table";
            try
            {
                result = this.classDictDAO.Load(strSql, ref clsListSex);
            }
            catch (Exception ex)
            {
                // Logs the original exception first, then wraps it. Callers see a single
                // CIHDDBException type for any failure in Load.
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return result;
        }

        #endregion
    }
    #endregion 性别字典

    #region 传染种类字典
    /// <summary>
    ///  传染种类字典
    /// </summary>
    public class IsolationIndicatorDictRules : CIHDDBBase, IValidatenable<IsolationIndicatorDictValidate>
    {
        private IsolationIndicatorDictDAO classDictDAO;
        private IsolationIndicatorDictValidate classDictValidate;
        /// <summary>
        /// 构造函数，将获取到的DAO类保存在成员变量中
        /// </summary>
        /// <param name="classDictDAO">待保存DAO类</param>
        public IsolationIndicatorDictRules(IsolationIndicatorDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable<IsolationIndicatorDictValidate> 成员
        /// <summary>
        ///获取检验类
        /// </summary>
        /// <param name="validateClass">检验类</param>
        public void SetValidate(IsolationIndicatorDictValidate validateClass)
        {
            // Must run before GetIsolationIndicatorList, which uses the validator without a null
            // check.
            this.classDictValidate = validateClass;
        }

        #endregion

        #region 获取传染种类列表
        /// <summary>
        ///获取传染种类列表 
        /// </summary>
        /// <param name="clsListIsolationIndicator">IHDIsolationIndicatorList对象，用于保存集合信息</param>
        /// <returns>返回值=1：操作成功；返回值=0：操作失败</returns>
        public int GetIsolationIndicatorList(ref IHDIsolationIndicatorList clsListIsolationIndicator)
        {
            int result = 0;
            // Validated outside the try block, so a null list raises CIHDDBInvalidParamExp
            // unwrapped and without a log entry.
            if (!this.classDictValidate.NullValueOfValidate(clsListIsolationIndicator))
            {
                throw new CIHDDBInvalidParamExp("clsListIsolationIndicator");
            }

            // Unlike the sex query, this one starts at "from" and has no select list, so whole
            // entities come back. They are ordered by IsolationIndicatorCode.
            string strSql = "from IsolationIndicatorDict table order by table.IsolationIndicatorCode";
            try
            {
                result = this.classDictDAO.Load(strSql, ref clsListIsolationIndicator);
            }
            catch (Exception ex)
            {
                // Failures in Load are logged, then rethrown as CIHDDBException.
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return result;
        }

        #endregion
    }
    #endregion 传染种类字典
}
