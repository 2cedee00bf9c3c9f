/*
 * Supplies the null check for a department list: NullValueOfValidate returns true for any non-null
 * list, even an empty one, and false only for null.
 */
using EMRS.DataModel;
using System.Diagnostics.Contracts;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>    
    /// 医务科室字典表数据校验实现类    
    /// 功能描述:负责校验医务科室字典表的数据传输实体类    
    /// </summary>    
    public class IHDDeptInfoValidate
    {
        /// <summary>        
        /// 非空属性判断        
        /// 方法描述:检查数据是否为空       
        /// </summary>        
        /// <param name="clsListDeptInfo">医务科室信息实体类集合</param>
        /// <returns>判断医务科室信息实体类集合是否为空,为空false</returns>
        public bool NullValueOfValidate(IHDDeptInfoList clsListDeptInfo)
        {
            if (clsListDeptInfo == null)
                return false;
            else
                return true;
        }
    }
}
