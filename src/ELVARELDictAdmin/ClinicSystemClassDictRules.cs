/*
 * Loads every clinic system class dictionary row into the caller's list. The HQL "from
 * ClinicSystemClassDict table" has no filter, and ClinicSystemClassDictDAO runs it and fills the
 * list. SetValidate must be called first, because GetClinicSystemClass uses the validator without
 * a null check.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
  /// <summary>
  /// 病历系统类别字典规则类
  /// </summary>
  public class ClinicSystemClassDictRules : CIHDDBBase, IValidatenable<ClinicSystemClassDictValidate>
  {
    private ClinicSystemClassDictDAO classDictDAO;

    private ClinicSystemClassDictValidate classDictValidate;

    public ClinicSystemClassDictRules(ClinicSystemClassDictDAO classDictDAO)
    {
      this.classDictDAO = classDictDAO;
    }

    public void SetValidate(ClinicSystemClassDictValidate validateClass)
    {
      classDictValidate = validateClass;
    }

    /// <summary>
    /// 获取病历系统类别字典信息
    /// </summary>
    /// <param name="clsListClinicSystemClass">查询结果的病历系统类别字典列表</param>
    /// <returns>查询到病历系统类别字典个数</returns>
    public int GetClinicSystemClass(ref IHDClinicSystemClassList clsListClinicSystemClass)
    {
      int returnValue = 0;

      if (!classDictValidate.NullValueOfValidate(clsListClinicSystemClass))
      {
        throw new CIHDDBInvalidParamExp("clsListClinicSystemClass");
      }

      string strHql = "from ClinicSystemClassDict table";
      try
      {
        returnValue = classDictDAO.Load(strHql, ref clsListClinicSystemClass);
      }
      catch (Exception ex)
      {
        CIHDDBBase.AddLog(ex);
        // DAO failures are logged and rethrown wrapped in CIHDDBException. The parameter check
        // sits outside the try, so its exception reaches the caller unwrapped.
        throw new CIHDDBException(ex);
      }

      return returnValue;
    }
  }
}
