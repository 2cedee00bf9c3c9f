/*
 * Returns the exam class list by handing the caller's list to ExamClassDictDAO, which fills it and
 * reports how many classes it loaded. Errors from the DAO are logged and rethrown wrapped in
 * CIHDDBException. SetValidate has to be called first, because the list check uses the validator.
 */
using System;

using EMRS.DataModel;
using DataDeal;
using DataDeal.IHDCheckDeal;
using DataDeal.LANNEVELConfigAdmin;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 检验类别规则类
    /// </summary>
    public class ExamClassDictRules : CIHDDBBase, IValidatenable<ExamClassDictValidate>
    {
        private ExamClassDictDAO clsDAO;

        private ExamClassDictValidate clsValidate;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="clsDAO">检验类别信息列表数据访问对象类</param>
        public ExamClassDictRules(ExamClassDictDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// 设置检验类别信息数据验证规则类
        /// </summary>
        /// <param name="validateClass">检验类别信息数据验证类</param>
        public void SetValidate(ExamClassDictValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// 显示检验类别列表数据
        /// </summary>
        /// <param name="clsListExamClass">检验类别列表</param>
        /// <returns>int 类型 返回查询的检验类别总数</returns>
        public int GetExamClassList(ref IHDExamClassList clsListExamClass)
        {
            // The check runs before the try block, so a rejected list surfaces as
            // CIHDDBInvalidParamExp directly, without being logged or wrapped.
            if (clsValidate.NullValueOfValidate(clsListExamClass)) throw new CIHDDBInvalidParamExp("clsListExamClass");

            int iReturnValue = 0;

            try
            {
                iReturnValue = this.clsDAO.Load(ref clsListExamClass);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iReturnValue;
        }
    }
}
