/*
 * Fills the caller's IHDHeal list from an HQL projection supplied by the caller. The list is
 * cleared after the query runs, and the method returns the number of entries added.
 */
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
  public class HealDictDAO : BaseDAO, IHealDict<ModelMapping.HealDict>
  {
    public HealDictDAO(NHibernate.ISession session)
      : base(session)
    {
    }

    /// <summary>
    /// 用指定的HQL获取结果级，并键接结果集转换至传入的IHDHeal列表
    /// </summary>
    /// <param name="strHql">已经翻译过的Hql查询语句</param>
    /// <param name="clsListHeal">根据HSQL获取的结果列表</param>
    /// <returns></returns>
    public int Load(string strHql, ref IHDHealList clsListHeal)
    {
      int returnValue = 0;
      IList branchs = session.CreateQuery(strHql).List();

      clsListHeal.Clear();
      if (branchs == null) return returnValue;

      IHDHeal SingBranch;
      // Each row must be a list of columns, as a select of several properties returns. The columns
      // must come in the order serial number, heal code, name, input code. A row holding a whole
      // entity would fail this cast.
      foreach (IList branch in branchs)
      {
        SingBranch = new IHDHeal();
        SingBranch.nSerialNO = DataTransactionMethod.GetIntValue(branch[0]);
        SingBranch.chHealCode = DataTransactionMethod.GetCharValue(branch[1]);
        SingBranch.strHealName = DataTransactionMethod.GetStrValue(branch[2]);
        SingBranch.strInputCode = DataTransactionMethod.GetStrValue(branch[3]);
        clsListHeal.Add(SingBranch);
      }

      returnValue = clsListHeal.Count;
      return returnValue;
    }
  }
}
