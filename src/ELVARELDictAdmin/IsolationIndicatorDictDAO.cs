/*
 * Maps each IsolationIndicatorDict entity returned by an HQL query supplied by the caller to an
 * IHDIsolationIndicator in the caller's list. The method returns the final count of the list.
 */
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
  public class IsolationIndicatorDictDAO : BaseDAO, IIsolationIndicatorDict<ModelMapping.IsolationIndicatorDict>
  {
    public IsolationIndicatorDictDAO(NHibernate.ISession session)
      : base(session)
    {
    }

    /// <summary>
    /// 用指定的HQL获取结果级，并键接结果集转换至传入的IHDIsolationIndicator列表
    /// </summary>
    /// <param name="strHql">已经翻译过的Hql查询语句</param>
    /// <param name="clsListIsolationIndicator">根据HSQL获取的结果列表</param>
    /// <returns></returns>
    public int Load(string strHql, ref IHDIsolationIndicatorList clsListIsolationIndicator)
    {
      int returnValue = 0;
      IList branchs = session.CreateQuery(strHql).List();

      // The list is cleared only after the query succeeds, so a throwing query leaves old entries
      // in place. A null query result returns 0 with an empty list.
      clsListIsolationIndicator.Clear();
      if (branchs == null) return returnValue;

      IHDIsolationIndicator SingBranch;
      ModelMapping.IsolationIndicatorDict SinIsolationIndicator;
      foreach (object obj in branchs)
      {
        SingBranch = new IHDIsolationIndicator();
        SinIsolationIndicator = obj as ModelMapping.IsolationIndicatorDict;
        // The indicator code is read as an integer and DataTransactionMethod.GetEnumValue turns it
        // into an IHDEnumIsolationIndicator, so the stored code is matched by number.
        // PatAdmConditionDictDAO converts its code through a character instead.
        SingBranch.eIsolationIndicator = (IHDEnumIsolationIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumIsolationIndicator>(DataTransactionMethod.GetIntValue(SinIsolationIndicator.IsolationIndicatorCode));
        SingBranch.nSerialNo = DataTransactionMethod.GetIntValue(SinIsolationIndicator.SerialNo);
        SingBranch.strIsolationIndicatorName = DataTransactionMethod.GetStrValue(SinIsolationIndicator.IsolationIndicatorName);

        clsListIsolationIndicator.Add(SingBranch);
      }

      returnValue = clsListIsolationIndicator.Count;
      return returnValue;
    }
  }
}
