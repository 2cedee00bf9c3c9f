/*
 * Lists the exam subclasses of one exam class. The DAO is given at construction and the validator
 * through SetValidate. GetExamSubClassList then checks its arguments, builds a filtered HQL query
 * and returns the DAO's count.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 检查子类业务规则类
    /// </summary>
    public class ExamSubclassDictRules : CIHDDBBase, IValidatenable<ExamSubclassDictValidate>
    {
        private ExamSubclassDictDAO clsDAO;

        private ExamSubclassDictValidate clsValidate;

        public ExamSubclassDictRules(ExamSubclassDictDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(ExamSubclassDictValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// 获取检查子类列表
        /// </summary>
        /// <param name="strExamClass">检查大类名称</param>
        /// <param name="clsListExamSubClass">检查子类列表</param>
        /// <returns>成功返回相关记录数</returns>
        public int GetExamSubClassList(string strExamClass, ref IHDExamSubClassList clsListExamSubClass)
        {
            // Here the parameter exception is raised when the validator's check returns true.
            if (clsValidate.NullValueOfValidate(strExamClass))
                throw new CIHDDBInvalidParamExp("strExamClass");
            if (clsValidate.NullValueOfValidate(clsListExamSubClass))
                throw new CIHDDBInvalidParamExp("clsListExamSubClass");
            
            int nCount = 0;

            try
            {
                string hql = "select T1 from {0} where {1} = '{2}'";
                // With strExamClass CT the query becomes select T1 from ExamSubclassDict T1 where
                // T1.Id.ExamClassName = 'CT'; single quotes in the name are doubled.
                hql = string.Format(hql, new object[] { "ExamSubclassDict T1" , "T1.Id.ExamClassName" , (strExamClass ?? string.Empty).Replace("'", "''")});

                nCount = this.clsDAO.Load(hql, ref clsListExamSubClass);
            }
            catch (Exception exp)
            {
                // Formatting and load failures alike are logged and rethrown wrapped.
                CIHDDBBase.AddLog(exp);

                throw new CIHDDBException(exp);
            }

            return nCount;
        }
    }
}
