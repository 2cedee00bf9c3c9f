/*
 * Two Load overloads each run an HQL query that projects one column and copy that column into a
 * ref parameter. One reads an integer billing-by-order flag and the other reads a text value.
 */
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
  public class ClinicItemDictDAO : BaseDAO, IClinicItemDict<ModelMapping.ClinicItemDict>
  {
    public ClinicItemDictDAO(NHibernate.ISession session)
      : base(session)
    {
    }

    /// <summary>
    /// 用指定的HQL获取结果级，并取出结果集中的按医嘱计费标志
    /// </summary>
    /// <param name="strHql">已经翻译过的Hql查询语句</param>
    /// <param name="nBillingByOrder">根据HSQL获取的按医嘱计费标志</param>
    /// <returns></returns>
    public int Load(string strHql, ref int nBillingByOrder)
    {
      int returnValue = 0;
      IList branchs = session.CreateQuery(strHql).List();

      if (branchs == null) return returnValue;
      foreach (object branch in branchs)
      {
        // With several rows the last row's value wins; with no rows the ref value stays as passed.
        // If GetIntValue gives no value, .Value throws.
        nBillingByOrder = DataTransactionMethod.GetIntValue(branch).Value;
      }

      return returnValue;
    }

    public int Load(string strHql,ref string strItemDATAWIN)
    {
      int returnValue = 0;
      IList branchs = session.CreateQuery(strHql).List();

      if (branchs == null) return returnValue;
      foreach (object branch in branchs)
      {
        strItemDATAWIN = DataTransactionMethod.GetStrValue(branch);
      }

      // Returns 1 only when the ref text is non-empty at this point. When no row matched, that can
      // be the text the caller passed in.
      if(!string.IsNullOrEmpty(strItemDATAWIN)) returnValue = 1;

      return returnValue;
    }
  }
}
