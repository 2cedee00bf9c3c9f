/*
 * Supplies the null checks for media dictionary data. The list and single-item overloads return
 * false only for null. The string overload also returns false for an empty string, so "" fails
 * while " " passes.
 */
using System;
using EMRS.DataModel;
using System.Diagnostics.Contracts;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>    
    /// 媒质字典表校验实现类    
    /// 功能描述:负责校验媒质字典表的数据传输实体类    
    /// </summary>    
    public class MediaDictValidate
    {
        /// <summary>        
        /// 非空属性判断        
        /// 方法描述:检查数据是否为空       
        /// </summary>        
        /// <param name="clsListMediaInfo">媒质字典信息集合实体类</param>
        /// <returns>判断媒质字典信息集合是否为空,为空false</returns>
        public bool NullValueOfValidate(IHDMediaInfoList clsListMediaInfo)
        {
            if (clsListMediaInfo == null)
                return false;
            else
                return true;
        }

        /// <summary>        
        /// 非空属性判断        
        /// 方法描述:检查数据是否为空       
        /// </summary>        
        /// <param name="clsMediaInfo">媒质字典信息实体类</param>
        /// <returns>判断媒质字典信息是否为空,为空false</returns>
        public bool NullValueOfValidate(IHDMediaInfo clsMediaInfo)
        {
            if (clsMediaInfo == null)
                return false;
            else
                return true;
        }

        /// <summary>        
        /// 非空属性值判断        
        /// 方法描述:检查数据是否为null或者string值为空    
        /// </summary>        
        /// <param name="strMediaName">媒质名称</param>
        /// <returns>判断媒质名称是否为空,为空false</returns>
        public bool NullValueOfValidate(string strMediaName)
        {
            // IsNullOrEmpty does not trim, so a name of only spaces still counts as present.
            if (String.IsNullOrEmpty(strMediaName))
                return false;
            else
                return true;
        }
    }
}
