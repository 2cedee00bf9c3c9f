/*
 * Reads the full medical payment way dictionary into the caller's list through
 * MedicalPayWayDictDAO. SetValidate has to run first. GetMedicalPayWayDictList rejects a list that
 * fails the validator's null check with CIHDDBInvalidParamExp. It logs any DAO failure and
 * rethrows it wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
  /// <summary>
  /// 医疗付款方式字典规则类
  /// </summary>
  public class MedicalPayWayDictRules : CIHDDBBase, IValidatenable<MedicalPayWayDictValidate>
  {
    private MedicalPayWayDictDAO classDictDAO;

    private MedicalPayWayDictValidate classDictValidate;

    public MedicalPayWayDictRules(MedicalPayWayDictDAO classDictDAO)
    {
      this.classDictDAO = classDictDAO;
    }

    public void SetValidate(MedicalPayWayDictValidate validateClass)
    {
      classDictValidate = validateClass;
    }

    /// <summary>
    /// 获取医疗付款方式字典信息
    /// </summary>
    /// <param name="clsListMedicalPayWayDict">查询结果的医疗付款方式字典列表</param>
    /// <returns>查询到医疗付款方式字典个数</returns>
    public int GetMedicalPayWayDictList(ref IHDMedicalPayWayList clsListMedicalPayWayDict)
    {
      int returnValue = 0;

      if (!classDictValidate.NullValueOfValidate(clsListMedicalPayWayDict))
      {
        throw new CIHDDBInvalidParamExp("clsListMedicalPayWayDict");
      }

      // There is no where clause, so every MedicalPayWayDict row is requested; "table" serves only
      // as the query alias.
      string strHql = "from MedicalPayWayDict table";
      try
      {
        returnValue = classDictDAO.Load(strHql, ref clsListMedicalPayWayDict);
      }
      catch (Exception ex)
      {
        CIHDDBBase.AddLog(ex);
        throw new CIHDDBException(ex);
      }

      return returnValue;
    }
  }
}
