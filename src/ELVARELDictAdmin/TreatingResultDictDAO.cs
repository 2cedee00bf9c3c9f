/*
 * Fills the caller's IHDTreatingResult list from an HQL projection supplied by the caller and
 * returns the number of entries. The list is cleared after the query runs, so a failing query
 * leaves it untouched. A null result returns 0.
 */
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
  public class TreatingResultDictDAO : BaseDAO, ITreatingResultDict<ModelMapping.TreatingResultDict>
  {
    public TreatingResultDictDAO(NHibernate.ISession session)
      : base(session)
    {
    }

    /// <summary>
    /// 用指定的HQL获取结果级，并键接结果集转换至传入的IHDTreatingResult列表
    /// </summary>
    /// <param name="strHql">已经翻译过的Hql查询语句</param>
    /// <param name="clsListTreatingResult">根据HSQL获取的结果列表</param>
    /// <returns></returns>
    public int Load(string strHql, ref IHDTreatingResultList clsListTreatingResult)
    {
      int returnValue = 0;
      IList branchs = session.CreateQuery(strHql).List();

      clsListTreatingResult.Clear();
      if (branchs == null) return returnValue;

      IHDTreatingResult SingBranch;
      // Rows must be column lists in the order serial number, name, code, input code. Name and
      // code sit in the reverse positions compared with HealDictDAO.
      foreach (IList branch in branchs)
      {
        SingBranch = new IHDTreatingResult();
        SingBranch.nSerialNO = DataTransactionMethod.GetIntValue(branch[0]);
        SingBranch.strTreatingResultName = DataTransactionMethod.GetStrValue(branch[1]);
        SingBranch.chTreatingResultCode = DataTransactionMethod.GetCharValue(branch[2]);
        SingBranch.strInputCode = DataTransactionMethod.GetStrValue(branch[3]);
        clsListTreatingResult.Add(SingBranch);
      }

      returnValue = clsListTreatingResult.Count;
      return returnValue;
    }
  }
}
