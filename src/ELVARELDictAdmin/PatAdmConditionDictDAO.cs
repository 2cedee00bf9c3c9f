/*
 * Converts the PatAdmConditionDict entities returned by an HQL query supplied by the caller into
 * IHDPatAdmCondition entries in the caller's list. The method returns the resulting count.
 */
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
  public class PatAdmConditionDictDAO : BaseDAO, IPatAdmConditionDict<ModelMapping.PatAdmConditionDict>
  {
    public PatAdmConditionDictDAO(NHibernate.ISession session)
      : base(session)
    {
    }

    /// <summary>
    /// 用指定的HQL获取结果级，并键接结果集转换至传入的IHDPatAdmCondition列表
    /// </summary>
    /// <param name="strHql">已经翻译过的Hql查询语句</param>
    /// <param name="clsListPatAdmCondition">根据HSQL获取的结果列表</param>
    /// <returns></returns>
    public int Load(string strHql, ref IHDPatAdmConditionList clsListPatAdmCondition)
    {
      int returnValue = 0;
      IList branchs = session.CreateQuery(strHql).List();

      // The list is emptied only after the query returns, so a failing query keeps the old
      // entries. A null result leaves the list empty and returns 0.
      clsListPatAdmCondition.Clear();
      if (branchs == null) return returnValue;

      IHDPatAdmCondition SingBranch;
      ModelMapping.PatAdmConditionDict SinPatAdmCondition;
      foreach (object obj in branchs)
      {
        SingBranch = new IHDPatAdmCondition();
        SinPatAdmCondition = obj as ModelMapping.PatAdmConditionDict;
        // The condition code is read as a single character, and DataTransactionMethod.GetEnumValue
        // maps that character to IHDEnumPatAdmCondition. Note that the condition name is stored in
        // strPatientStatusName.
        SingBranch.ePatAdmCondition = (IHDEnumPatAdmCondition?)DataTransactionMethod.GetEnumValue<IHDEnumPatAdmCondition>(DataTransactionMethod.GetCharValue(SinPatAdmCondition.PatConditionCode));
        SingBranch.nSerialNo = DataTransactionMethod.GetIntValue(SinPatAdmCondition.SerialNo);
        SingBranch.strInputCode = DataTransactionMethod.GetStrValue(SinPatAdmCondition.InputCode);
        SingBranch.strPatientStatusName = DataTransactionMethod.GetStrValue(SinPatAdmCondition.PatConditionName);

        clsListPatAdmCondition.Add(SingBranch);
      }

      returnValue = clsListPatAdmCondition.Count;
      return returnValue;
    }
  }
}
