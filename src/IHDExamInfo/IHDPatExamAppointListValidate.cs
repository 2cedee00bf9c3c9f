/*
 * Validates the patient exam query used for exam appointment lists. CompleteOfValidate passes any
 * non-null query object. For a null one it returns false and writes a fixed message into errtext.
 */
using System;
using System.Linq;
using System.Text;
using EMRS.DataModel;
using System.Diagnostics.Contracts;

namespace DataDeal.IHDExamInfo
{
    /// <summary>    
    /// 检查预约检验类    
    /// 功能描述:负责检查接诊预约试剂的数据校验    
    /// </summary>    
    public class IHDPatExamAppointListValidate : BaseValidate
    {
        /// <summary>        
        /// 非空校验方法        
        /// 方法描述:检查非空属性判断        
        /// </summary>        
        /// <param name="patExam">病人检查查询实体类</param>
        /// <param name="errtext">校验的错误输出</param>
        /// <returns>校验是否通过,true:通过,false:未通过</returns>
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool blnFlag = true;

            StringBuilder stBuilder = new StringBuilder();
            // Only nullness is checked here; the query's fields are not inspected.
            if (patExam == null)
            {
                stBuilder.Append("病人信息无效！");
                blnFlag = false;
            }

            // errtext is always reset, to an empty string on success or the built message on
            // failure, so a previous message never lingers.
            errtext = (blnFlag == true) ? "" : stBuilder.ToString();

            return blnFlag;
        }

        /// <summary>        
        /// 数据唯一性校验方法        
        /// 方法描述:暂不支持,调用时抛出异常        
        /// </summary>        
        /// <param name="toxiPropertyDict">病人检查实体类</param>
        /// <param name="errtext">校验的错误输出</param>
        /// <returns>不返回,总是抛出异常</returns>
        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
