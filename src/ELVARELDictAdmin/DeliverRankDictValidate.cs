/*
 * Supplies the null check for an operation rank list: NullValueOfValidate returns true for any
 * non-null list, empty ones included, and false only for null.
 */
using EMRS.DataModel;
using System.Diagnostics.Contracts;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>    
    /// 手术级别字典表校验实现类    
    /// 功能描述:负责校验手术级别字典表的数据传输实体类    
    /// </summary>    
    public class DeliverRankDictValidate
    {
        /// <summary>        
        /// 非空属性判断        
        /// 方法描述:检查数据是否为空       
        /// </summary>        
        /// <param name="clsListDeliverRankInfo">手术级别字典信息实体类集合</param>
        /// <returns>判断手术级别字典信息实体类集合是否为空,为空false</returns>
        public bool NullValueOfValidate(IHDDeliverRankInfoList clsListDeliverRankInfo)
        {
            if (clsListDeliverRankInfo == null)
                return false;
            else
                return true;
        }
    }
}
