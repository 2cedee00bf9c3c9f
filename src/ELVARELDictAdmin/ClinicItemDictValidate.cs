/*
 * Supplies the null check used before billing-category queries: NullValueOfValidate returns true
 * for any non-null query object and false only for null, without looking at any of its fields.
 */
using EMRS.DataModel;
using System.Diagnostics.Contracts;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>    
    /// 药品字典表校验实现类    
    /// 功能描述:负责校验药品字典表的数据传输实体类    
    /// </summary>    
    public class ClinicItemDictValidate
    {
        /// <summary>        
        /// 非空属性判断        
        /// 方法描述:检查数据是否为空       
        /// </summary>        
        /// <param name="clsGetBillingQry">消费类别查询实体类</param>
        /// <returns>判断消费类别查询实体是否为空,为空false</returns>
        public bool NullValueOfValidate(IHDGetBillingQry clsGetBillingQry)
        {
            if (clsGetBillingQry == null)
                return false;
            else
                return true;
        }

    }
}
