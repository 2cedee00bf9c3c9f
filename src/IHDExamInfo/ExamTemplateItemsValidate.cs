/*
 * Checks a patient exam query object for exam template items. CompleteOfValidate fails only when
 * the object is null. Otherwise it clears errtext and returns true.
 */
using System;
using System.Text;
using EMRS.DataModel;
using ModelMapping;
namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// 检查检验信息集信息验证
    /// </summary>
    public class ExamTemplateItemsValidate : BaseValidate
    {
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool result = true;


            StringBuilder errMessage = new StringBuilder();

            if (null == patExam)
            {
                errMessage.Append("病人信息无效！");
                // This early return leaves errtext unchanged, so the boolean result is the
                // reliable signal.
                return false;
            }

            errtext = result ? "" : errMessage.ToString();
            return result;
        }
        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
