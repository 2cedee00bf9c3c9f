/*
 * Describes a dictionary table used for code lookup: the table name, the field names for outer
 * code, standard code and text, their lengths, a data filter and the items.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDCodeConfig
    {
        public int? nOuterCodeLength { get; set; }

        public int? nStdCodeLength { get; set; }

        public int? nTextLength { get; set; }

        public string strDataFilter { get; set; }

        public string strDictTableName { get; set; }

        public string strOutCodeField { get; set; }

        public string strSTDCodeField { get; set; }

        public string strTextField { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        public List<IHDItemInfo> clsListItemInfo { get; set; } = new List<IHDItemInfo>();
    }
}
