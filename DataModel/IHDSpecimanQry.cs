/*
 * Carries a single department code string that stays null until set.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 标本查询条件.
    /// </summary>
    public class IHDSpecimanQry
    {
        public string strDeptCode { get; set; }
    }
}
