using EMRS.DataModel;
namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// Desc：性别字典表验证类
    /// </summary>
   public  class SexDictValidate
    {
       /// <summary>
       /// 性别字典表验证方法
       /// </summary>
       /// <param name="clsListSex">性别字典</param>
       /// <returns></returns>
       public bool NullValueOfValidate(IHDSexList clsListSex)
       { 
           if (null ==clsListSex)
               return false;
           return true;
       }
    }
}
