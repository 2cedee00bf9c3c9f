/*
 * Looks up exam-apply assist data by turning the optional exam class and subclass of a query
 * object into an HQL string over ExamApplyAssist and handing it to the DAO given at construction,
 * which fills the caller's result object. A validator can be attached afterwards through
 * SetValidate. Any failure, including a rejected argument, is logged and rethrown as
 * CIHDDBException.
 */
using System;
using ModelMapping;
using DataDeal;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// 检查申请单业务逻辑处理类
    /// </summary>
    public class ExamApplyAssistRules : CIHDDBBase, IValidatenable<ExamApplyAssistValidate>
    {
        /// <summary>
        /// Supplied by the constructor; every lookup in this class runs through it.
        /// </summary>
        private ExamApplyAssistDAO examAppointsDAO;
        private ExamApplyAssistValidate examAppointsValidate;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="_examItemDAO"></param>
        public ExamApplyAssistRules(ExamApplyAssistDAO _examItemDAO)
        {
            this.examAppointsDAO = _examItemDAO;
        }
        /// <summary>
        /// 验证类
        /// </summary>
        /// <param name="validateClass">验证类</param>
        public void SetValidate(ExamApplyAssistValidate validateClass)
        {
            examAppointsValidate = validateClass;
        }
        /// <summary>
        /// 获取检查消息协助分类
        /// </summary>
        /// <param name="clsExamApplyAssistQry"></param>
        /// <param name="clsExamApplyAssist"></param>
        /// <returns></returns>
        public int GetExamApplyAssist(IHDExamApplyAssistQry clsExamApplyAssistQry, ref IHDExamApplyAssist clsExamApplyAssist)
        {
            int nRes = 0;
            try
            {
                // Thrown inside the try, so even this argument error reaches the caller wrapped as
                // CIHDDBException after being logged.
                if (clsExamApplyAssistQry == null) throw new CIHDDBInvalidParamExp("clsExamApplyAssistQry");
                // A null result object is replaced, so the ref argument always comes back non-null
                // for the DAO to fill.
                if (clsExamApplyAssist == null) clsExamApplyAssist = new IHDExamApplyAssist();
                // The constant "where 1=1" lets each optional filter be appended as " and ..."
                // without tracking which one comes first; with only class X set the text becomes
                // "from ExamApplyAssist a where 1=1 and a.ExamClass='X'".
                string strSql = "from ExamApplyAssist a where 1=1";
                // Null and empty both mean no filter on that column.
                if (clsExamApplyAssistQry.strExamClass != null && clsExamApplyAssistQry.strExamClass != string.Empty)
                {
                    strSql += " and a.ExamClass='" + EscapeHqlLiteral(clsExamApplyAssistQry.strExamClass) + "'";
                }
                if (clsExamApplyAssistQry.strExamSubClass != null && clsExamApplyAssistQry.strExamSubClass != string.Empty)
                {
                    strSql += " and a.ExamSubClass='" + EscapeHqlLiteral(clsExamApplyAssistQry.strExamSubClass) + "'";
                }
                nRes = examAppointsDAO.GetExamApplyAssist(strSql, ref clsExamApplyAssist);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRes;
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted HQL literal, e.g. O'Neil
        /// becomes O''Neil; null passes through as null.
        /// </summary>
        private static string EscapeHqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
