/*
 * Checks that a diagnosis type list was supplied: the method returns true when the argument is
 * non-null and false when it is null.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class DiagnosisTypeDictValidate
    {
        /// <summary>
        /// 判断入参是否为空
        /// </summary>
        /// <param name="clsListDiagnosisType">诊断类型列表</param>
        public bool NullValueOfValidate(IHDDiagnosisTypeList clsListDiagnosisType)
        {
            if (clsListDiagnosisType == null)
                return false;
            return true;
        }
    }
}
