/*
 * Validation for lab test template detail records. The completeness check rejects only a null
 * record, giving a fixed message. Any other record passes with errtext set to empty, since nothing
 * adds to the message builder.
 */
using System;
using System.Text;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.LANNEVELCheckDeal
{
    /// <summary>
    /// 类名：LabTestTemplateItemsValidate
    /// 功能说明：检验模板明细信息表验证类
    /// </summary>
    public class LabTestTemplateItemsValidate : BaseValidate
    {
        #region 验证类的完整性
        public bool CompleteOfValidate(LabTestTemplateItems toxiPropertyDict, ref string errtext)
        {
            Boolean ret = true;
            StringBuilder strMsg = new StringBuilder();

            if (toxiPropertyDict == null)
            {
                errtext = "检验模板明细信息无效";
                return false;
            }

            // Past the null check ret is still true, so this always yields an empty string and
            // true.
            errtext = ret ? "" : strMsg.ToString();
            return ret;
        }		
	    #endregion

        #region 验证唯一性
        public bool UniqueOfValidate(LabTestTemplateItems toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
        #endregion
    }
}
