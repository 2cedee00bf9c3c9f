/*
 * Declares an internal class holding nothing but an empty constructor.
 */
using EMRS.DataModel;


namespace DataDeal.IHDPatInfo.IDAO.SearchList
{
    /// <summary>
    /// 门诊病人一次完整就诊信息
    /// </summary>
   internal class IPatVisitInfo
    {
       public IPatVisitInfo()
       { }
    }
}
