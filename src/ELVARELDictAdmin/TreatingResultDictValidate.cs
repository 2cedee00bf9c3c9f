using EMRS.DataModel;
using System.Diagnostics.Contracts;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>    
    /// 离院方式校验实现类    
    /// 功能描述:负责校验离院方式的数据传输实体类    
    /// </summary>    
    public class TreatingResultDictValidate
    {
        /// <summary>        
        /// 非空属性判断        
        /// 方法描述:检查数据是否为空       
        /// </summary>        
        /// <param name="clsListTreatingResult">离院方式集合实体类</param>
        /// <returns>判断是否为空,为空false</returns>
        public bool NullValueOfValidate(IHDTreatingResultList clsListTreatingResult)
        {
            // Checks only the reference: an empty collection still passes.
            if (clsListTreatingResult == null)
                return false;
            else
                return true;
        }
    }
}
