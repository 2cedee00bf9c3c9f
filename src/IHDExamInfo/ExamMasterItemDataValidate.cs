/*
 * Validates patient exam queries for exam master item data. CompleteOfValidate returns false for a
 * null query object. For any other query it returns true with errtext set to empty.
 */
using System;
using System.Linq;
using System.Text;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    public class ExamMasterItemDataValidate : BaseValidate
    {
        /// <summary>
        /// 对实体类中字段的非唯一性，非空性验证
        /// </summary>
        /// <param name="patExam">患者检查对象</param>
        /// <param name="errtext">验证失败返回的错误信息</param>
        /// <returns></returns>
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool isSuccess = true;
            StringBuilder messages = new StringBuilder();
            // Null is the only condition tested; no field of a non-null query is inspected before
            // it passes.
            if (patExam == null)
            {
                messages.Append("病人信息无效！");
                return false;
            }
            errtext = isSuccess ? "" : messages.ToString();
            return isSuccess;
        }
        /// <summary>
        /// 对实体类中字段的唯一性验证
        /// </summary>
        /// <param name="toxiPropertyDict">患者检查对象</param>
        /// <param name="errtext">验证失败返回的错误信息</param>
        /// <returns></returns>
        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
