/*
 * Carries a single storage string as the criterion for an expiring drug stock query.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 药品即将过期库存查询条件.
    /// </summary>
    public class DrugStockExpQry
    {
        public string strStorage { get; set; }
    }
}
