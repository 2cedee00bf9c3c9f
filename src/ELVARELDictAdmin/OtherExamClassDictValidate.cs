/*
 * Validates another-exam-class list by null check alone: only a null reference fails, and an empty
 * list passes.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：其他辅助检查类别字典验证类
    /// </summary>
    public class OtherExamClassDictValidate
    {
        public bool NullValueOfValidate(IHDOtherExamClassDictList clsListOtherExamClass)
        {
            if (clsListOtherExamClass == null)
                return false;
            return true;
        }
    }
}
