/*
 * Checks the arguments of an operation summary lookup. It appends "strPatID;" for a null or empty
 * patient ID and "clsListPatOperationInfoSummary;" for a null list, so an empty result means both
 * checks passed.
 */
using System.Linq;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    public class IHDPatOperationInfoSummaryListValidate
    {
        public string GetPatOperInfoSummaryValidate(string strPatID, IHDPatOperationInfoSummaryList clsListPatOperationInfoSummary)
        {
            StringBuilder sBuilder = new StringBuilder();

            if (string.IsNullOrEmpty(strPatID))
            {
                sBuilder.Append("strPatID;");
            }

            if (clsListPatOperationInfoSummary == null)
            {
                sBuilder.Append("clsListPatOperationInfoSummary;");
            }
            return sBuilder.ToString();
        }

        
    }
}
