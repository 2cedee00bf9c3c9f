/*
 * Parameter checks for blood transfusion applications cover three cases: lookups by application
 * number, lookups by patient ID, and the application record itself. The patient-ID check is named
 * CompleteOfValidate1 because both lookups take a single string. Each check returns false with a
 * message in errtext at the first missing value and leaves errtext as it is on success.
 */
using EMRS.DataModel;

namespace DataDeal.IHDBloodTreat
{
    /// <summary>
    /// 输血申请单合法性检查
    /// </summary>
    public class BloodApplyValidate : BaseValidate
    {
        /// <summary>
        /// 按申请单编号查询时的检查
        /// </summary>
        /// <param name="strApplyNum">申请单编号</param>
        /// <param name="errtext">错误信息</param>
        /// <returns>校验结果是否通过</returns>
        public bool CompleteOfValidate(string strApplyNum, ref string errtext)
        {
            if (NullValueOfValidate(strApplyNum))
            {
                errtext = "申请单编号无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 输血申请单数据完整性校验
        /// </summary>
        /// <param name="clsPatBloodApply">输血申请单</param>
        /// <param name="errtext">错误信息</param>
        /// <returns>校验结果是否通过</returns>
        public bool CompleteOfValidate(IHDPatBloodApply clsPatBloodApply, ref string errtext)
        {
            if (NullValueOfValidate(clsPatBloodApply))
            {
                errtext = "输血申请单信息无效";
                return false;
            }
            else if (NullValueOfValidate(clsPatBloodApply.strApplyNum))
            {
                errtext = "申请单编号无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 按病人ID查询时的检查
        /// </summary>
        /// <param name="strPatID">病人ID</param>
        /// <param name="errtext">错误信息</param>
        /// <returns>校验结果是否通过</returns>
        public bool CompleteOfValidate1(string strPatID, ref string errtext)
        {
            if (NullValueOfValidate(strPatID))
            {
                errtext = "病人ID号无效";
                return false;
            }
            return true;
        }
    }
}
