/*
 * Validation for patient lab test items of interest. The completeness check rejects only a null
 * record. Any non-null record passes with an empty errtext, since nothing is ever added to the
 * message builder.
 */
using System;
using System.Text;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.LANNEVELCheckDeal
{
    /// <summary>
    /// 类名：LabTestItemsValidate
    /// 功能说明：病人感兴趣检验项目表验证类
    /// </summary>
    public class LabTestItemsValidate : BaseValidate
    {
        #region 验证类的完整性
        public bool CompleteOfValidate(LabTestItems toxiPropertyDict, ref string errtext)
        {
            // ret is never set to false here, so the return after the null check is always true.
            Boolean ret = true;
            StringBuilder strMsg = new StringBuilder();

            if (toxiPropertyDict == null)
            {
                errtext = "病人感兴趣检验项目信息无效";
                return false;
            }

            errtext = ret ? "" : strMsg.ToString();
            return ret;
        }		
	    #endregion

        #region 验证唯一性
        public bool UniqueOfValidate(LabTestItems toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
        #endregion
    }
}
