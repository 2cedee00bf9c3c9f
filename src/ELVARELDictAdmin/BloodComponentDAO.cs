/*
 * Runs an HQL query supplied by the caller through the NHibernate session and copies each
 * BloodComponent entity it returns into a new IHDBloodComponent, which is added to the caller's
 * list. Every field passes through a DataTransactionMethod converter, and the blood-match text is
 * also passed through CIHDDBAccessMethod.ChangeBloodMatch. The method returns the number of
 * entries the list holds at the end.
 */
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
  public class BloodComponentDAO : BaseDAO, IBloodComponent<ModelMapping.BloodComponent>
  {
    public BloodComponentDAO(NHibernate.ISession session)
      : base(session)
    {
    }

    /// <summary>
    /// 用指定的HQL获取结果级，并键接结果集转换至传入的IHDBloodComponent列表
    /// </summary>
    /// <param name="strHql">已经翻译过的Hql查询语句</param>
    /// <param name="clsListBloodComponent">根据HSQL获取的结果列表</param>
    /// <returns></returns>
    public int Load(string strHql, ref IHDBloodComponentList clsListBloodComponent)
    {
      int returnValue = 0;
      IList branchs = session.CreateQuery(strHql).List();

      // The list is cleared only after the query has run, so a query that throws leaves the
      // caller's old entries in place. A null result returns 0 and leaves the list empty.
      clsListBloodComponent.Clear();
      if (branchs == null) return returnValue;

      IHDBloodComponent SingBranch;
      ModelMapping.BloodComponent SinBloodComponent;
      foreach (object obj in branchs)
      {
        SingBranch = new IHDBloodComponent();
        // The query must select whole BloodComponent entities; any other row type makes this cast
        // yield null, and the property reads below then throw.
        SinBloodComponent = obj as ModelMapping.BloodComponent;
        SingBranch.bBloodMatch = CIHDDBAccessMethod.ChangeBloodMatch(DataTransactionMethod.GetStrValue(SinBloodComponent.BloodMatch));
        SingBranch.dtStopDate = DataTransactionMethod.GetDateTimeValue(SinBloodComponent.StopDate);
        SingBranch.nSortNum = DataTransactionMethod.GetIntValue(SinBloodComponent.SortNum);
        SingBranch.nUsefulLife = DataTransactionMethod.GetIntValue(SinBloodComponent.UsefulLife);
        SingBranch.strBloodType = DataTransactionMethod.GetStrValue(SinBloodComponent.BloodType);
        SingBranch.strBloodTypeName = DataTransactionMethod.GetStrValue(SinBloodComponent.BloodTypeName);
        SingBranch.strTemperature = DataTransactionMethod.GetStrValue(SinBloodComponent.Temperature);
        SingBranch.strUnit = DataTransactionMethod.GetStrValue(SinBloodComponent.Unit);

        clsListBloodComponent.Add(SingBranch);
      }

      returnValue = clsListBloodComponent.Count;
      return returnValue;
    }
  }
}
