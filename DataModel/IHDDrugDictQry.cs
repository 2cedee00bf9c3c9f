/*
 * Filter values for drug dictionary lookups, each named after an IHDDrugDict property;
 * nDrugIndicator is nullable so it can be left unset.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 药品字典查询条件.
    /// </summary>
    public class IHDDrugDictQry
    {
        public string strDrugCode { get; set; }

        public string strDrugSpec { get; set; }

        public string strDrugName { get; set; }

        public int? nDrugIndicator { get; set; }
    }
}
