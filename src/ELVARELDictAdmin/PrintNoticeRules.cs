/*
 * Looks up the content of a print notice for one item and notice type. GetPrintNotice validates
 * both texts and builds an HQL select of PrintNotice.Content filtered on Item and NoticeType.
 * PrintNoticeDAO then writes the content into the caller's string. SetValidate must be called
 * before GetPrintNotice.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
  /// <summary>
  /// 打印须知,及术前谈话记录打印模板规则
  /// </summary>
  public class PrintNoticeRules : CIHDDBBase, IValidatenable<PrintNoticeValidate>, IHDDictPrintNotice
  {
    private PrintNoticeDAO classDictDAO;

    private PrintNoticeValidate classDictValidate;

    public PrintNoticeRules(PrintNoticeDAO classDictDAO)
    {
      this.classDictDAO = classDictDAO;
    }

    /// <summary>
    /// 打印须知相关数据校验
    /// </summary>
    /// <param name="validateClass"></param>
    public void SetValidate(PrintNoticeValidate validateClass)
    {
      classDictValidate = validateClass;
    }

    /// <summary>
    /// 获取打印须知内容
    /// </summary>
    /// <param name="strItem">项目</param>
    /// <param name="strNoticeType">须知类型</param>
    /// <param name="strNotice">查询到的须知内容</param>
    /// <returns>查询结果</returns>
    public int GetPrintNotice(string strItem, string strNoticeType, ref string strNotice)
    {
      int returnValue = 0;

      if (!classDictValidate.NullValueOfValidate(strItem))
      {
        throw new CIHDDBInvalidParamExp("strItem");
      }
      if (!classDictValidate.NullValueOfValidate(strNoticeType))
      {
        throw new CIHDDBInvalidParamExp("strNoticeType");
      }

      // Single quotes in each value are doubled so that the value stays inside its quoted HQL
      // literal; for example, an item a'b appears as 'a''b' in the where clause.
      string strHql = string.Format("select {0} from {1} where {2}='{3}' and {4}='{5}'"
                                     , "table.Content"
                                     , "PrintNotice table"
                                     , "table.Item", (strItem ?? string.Empty).Replace("'", "''")
                                     , "table.NoticeType", (strNoticeType ?? string.Empty).Replace("'", "''"));
      try
      {
        returnValue = classDictDAO.Load(strHql,ref strNotice);
      }
      catch (Exception ex)
      {
        // Errors from the DAO are logged and rethrown as CIHDDBException. Validation failures
        // above are thrown directly, without wrapping.
        CIHDDBBase.AddLog(ex);
        throw new CIHDDBException(ex);
      }

      return returnValue;
    }
  }
}
