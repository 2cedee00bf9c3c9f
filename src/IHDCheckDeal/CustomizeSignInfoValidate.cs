/*
 * Validates lab test master and lab result entities through two CompleteOfValidate overloads. The
 * compiler picks the overload from the static type of the argument. Each overload rejects only a
 * null entity, writing a type-specific message into errtext and returning false. Any non-null
 * entity passes, with errtext cleared.
 */
using System;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 自定义签收信息验证实体
    /// </summary>
    public class CustomizeSignInfoValidate : BaseValidate
    {


        #region IValidateable 成员
        /// <summary>
        /// 对象属性完整性验证
        /// </summary>
        /// <param name="toxiPropertyDict">实体对象</param>
        /// <param name="errtext">返回错误属性值信息</param>
        /// <returns>true-成功，false-失败</returns>
        public bool CompleteOfValidate(ModelMapping.LabTestMaster toxiPropertyDict, ref string errtext)
        {
            bool result = true;
            StringBuilder sb = new StringBuilder();

            // A null LabTestMaster is the only failing case, and it returns before errtext is
            // cleared.
            if (toxiPropertyDict == null)
            {
                errtext = "检验主表信息无效";
                return false;
            }
            // The result is still true here, so errtext becomes empty and the method reports
            // success.
            errtext = (result == true) ? ("") : sb.ToString();
            return result;
        }

        /// <summary>
        /// 是否具有唯一性验证，根据业务需求选择性实现 
        /// </summary>
        /// <param name="toxiPropertyDict">数据实体DATA MODEL</param>
        /// <param name="errtext">返回错误属性值信息</param>
        /// <returns>false-不具有唯一性，true-唯一</returns>
        public bool UniqueOfValidate(ModelMapping.LabTestMaster toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }

        /// <summary>
        /// 对象属性完整性验证
        /// </summary>
        /// <param name="toxiPropertyDict">实体对象</param>
        /// <param name="errtext">返回错误属性值信息</param>
        /// <returns>true-成功，false-失败</returns>
        public bool CompleteOfValidate(ModelMapping.LabResult toxiPropertyDict, ref string errtext)
        {
            bool result = true;
            StringBuilder sb = new StringBuilder();

            // The same rule applies to LabResult: null fails with its own message, and anything
            // else passes.
            if (toxiPropertyDict == null)
            {
                errtext = "检验结果信息无效";
                return false;
            }
            // Any non-null LabResult reaches this line, so errtext is cleared and true is
            // returned.
            errtext = (result == true) ? ("") : sb.ToString();
            return result;
        }

        /// <summary>
        /// 是否具有唯一性验证，根据业务需求选择性实现 
        /// </summary>
        /// <param name="toxiPropertyDict">数据实体DATA MODEL</param>
        /// <param name="errtext">返回错误属性值信息</param>
        /// <returns>false-不具有唯一性，true-唯一</returns>
        public bool UniqueOfValidate(ModelMapping.LabResult toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
        #endregion
    }
}
