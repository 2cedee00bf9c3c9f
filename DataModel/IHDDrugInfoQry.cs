/*
 * Lookup filter for drug descriptions that carries only a drug code.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 药品查询条件.
    /// </summary>
    public class IHDDrugInfoQry
    {
        public string strDrugCode { get; set; }
    }
}
