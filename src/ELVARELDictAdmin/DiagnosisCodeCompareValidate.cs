/*
 * Two null checks: a new diagnosis code fails when it is null or empty, while the list of old
 * codes fails only when it is null, so an empty list passes.
 */
using System.Collections.Generic;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：新旧诊断编码对照验证类
    /// </summary>
    public class DiagnosisCodeCompareValidate
    {
        public bool NullValueOfValidate(string strNewCode)
        {
            if (string.IsNullOrEmpty(strNewCode))
                return false;
            return true;
        }

        public bool NullValueOfValidate(List<string> strListOldCode)
        {
            if (strListOldCode == null)
                return false;
            return true;
        }
    }
}
