/*
 * Checks the arguments for drug-specification lookups. The overload that takes a list of strings
 * fails only on null, while the overload that takes a single string also fails on an empty string.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// Desc:药剂规格字典表验证类
    /// </summary>
   public class IHDListDrugSpecValidate
    {
        /// <summary>
        /// 药剂规格集合验证方法
        /// </summary>
        /// <param name="strListDrugSpec">药剂规格集合</param>
        /// <returns>验证结果</returns>
       public bool NullValueOfValidate(List<string> strListDrugSpec)
        {
            if (null == strListDrugSpec)
                return false;
            return true;
        }

       /// <summary>
       /// An empty string returns false here, as well as null.
       /// </summary>
       public bool NullValueOfValidate(string strStorage)
       {
           if (string.IsNullOrEmpty(strStorage))
               return false;
           return true;
       }
    }
}
