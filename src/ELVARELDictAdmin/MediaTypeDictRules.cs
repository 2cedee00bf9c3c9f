/*
 * Loads all media type dictionary rows through MediaTypeDictDAO with an unfiltered HQL query and
 * returns the count the DAO reports. SetValidate must install the validator before
 * GetMediaTypeList is called. GetMediaTypeList checks the caller's list with that validator and
 * throws CIHDDBInvalidParamExp when the check fails.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
  /// <summary>
  /// 媒体类型字典规则类
  /// </summary>
  public class MediaTypeDictRules : CIHDDBBase, IValidatenable<MediaTypeDictValidate>
  {
    private MediaTypeDictDAO classDictDAO;

    private MediaTypeDictValidate classDictValidate;

    public MediaTypeDictRules(MediaTypeDictDAO classDictDAO)
    {
      this.classDictDAO = classDictDAO;
    }

    public void SetValidate(MediaTypeDictValidate validateClass)
    {
      classDictValidate = validateClass;
    }

    /// <summary>
    /// 获取媒体类型字典信息 
    /// </summary>
    /// <param name="clsListMediaType">查询结果的媒体类型字典列表</param>
    /// <returns>查询到媒体类型字典个数</returns>
    public int GetMediaTypeList(ref IHDMediaTypeList clsListMediaType)
    {
      int returnValue = 0;

      if (!classDictValidate.NullValueOfValidate(clsListMediaType))
      {
        throw new CIHDDBInvalidParamExp("clsListMediaType");
      }

      string strHql = "from MediaTypeDict table";
      try
      {
        returnValue = classDictDAO.Load(strHql, ref clsListMediaType);
      }
      catch (Exception ex)
      {
        CIHDDBBase.AddLog(ex);
        // Query errors are logged first and then rethrown wrapped in CIHDDBException.
        throw new CIHDDBException(ex);
      }

      return returnValue;
    }
  }
}
