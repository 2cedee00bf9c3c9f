/*
 * Runs an HQL query supplied by the caller and turns each DischargeDispositionDict entity it
 * returns into an IHDDischargeType appended to the caller's list. The method returns how many
 * entries the list then holds.
 */
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
  public class DischargeDispositionDictDAO : BaseDAO, IDischargeDispositionDict<ModelMapping.DischargeDispositionDict>
  {
    public DischargeDispositionDictDAO(NHibernate.ISession session)
      : base(session)
    {
    }

    /// <summary>
    /// 用指定的HQL获取结果级，并键接结果集转换至传入的IHDDischargeType列表
    /// </summary>
    /// <param name="strHql">已经翻译过的Hql查询语句</param>
    /// <param name="clsListDischargeType">根据HSQL获取的结果列表</param>
    /// <returns></returns>
    public int Load(string strHql, ref IHDDischargeTypeList clsListDischargeType)
    {
      int returnValue = 0;
      IList branchs = session.CreateQuery(strHql).List();

      // Clearing happens after the query, so a query that fails leaves the old list contents in
      // place. A null result returns 0 with the list empty.
      clsListDischargeType.Clear();
      if (branchs == null) return returnValue;

      IHDDischargeType SingBranch;
      ModelMapping.DischargeDispositionDict SinDischargeDisposition;
      foreach (object obj in branchs)
      {
        SingBranch = new IHDDischargeType();
        SinDischargeDisposition = obj as ModelMapping.DischargeDispositionDict;
        // The disposition code is kept as a single character. The query must return
        // DischargeDispositionDict entities; otherwise the cast above yields null and these reads
        // throw.
        SingBranch.chDischargeTypeCode = DataTransactionMethod.GetCharValue(SinDischargeDisposition.DischargeDispositionCode);
        SingBranch.nSerialNo = DataTransactionMethod.GetIntValue(SinDischargeDisposition.SerialNo);
        SingBranch.strDischargeTypeName = DataTransactionMethod.GetStrValue(SinDischargeDisposition.DischargeDispositionName);
        SingBranch.strInputCode = DataTransactionMethod.GetStrValue(SinDischargeDisposition.InputCode);
        clsListDischargeType.Add(SingBranch);
      }

      returnValue = clsListDischargeType.Count;
      return returnValue;
    }
  }
}
