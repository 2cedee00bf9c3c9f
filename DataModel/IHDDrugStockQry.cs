/*
 * Stock lookup criteria with a single form and a list form for storage and for drug code. Both
 * lists have no initializer, so they start out null.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 药品库存查询条件.
    /// </summary>
    public class IHDDrugStockQry
    {
        public string strStorage { get; set; }

        public string strDrugCode { get; set; }

        public string strDrugSpecAndFirmID { get; set; }

        public int? nSupplyIndicator { get; set; }

        public List<string> strListDrugCode { get; set; }

        public List<string> strListStorage { get; set; }
    }
}
