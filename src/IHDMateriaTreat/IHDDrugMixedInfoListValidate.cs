/*
 * Collects the names of invalid arguments for a mixed-drug-information lookup into one string,
 * with a semicolon after each name. An empty result means every argument passed.
 */
using System.Text;
using EMRS.DataModel;
namespace DataDeal.IHDMateriaTreat
{
    class IHDDrugMixedInfoListValidate
    {
        public string GetDrugMixedInfoValidate(IHDDrugInfoQry clsDrugInfoQry, IHDDrugMixedInfoList clsListDrugMixedInfo)
        {
            StringBuilder strError = new StringBuilder();
            // strDrugCode is checked only when the query object exists, so a null query adds one
            // name rather than two.
            if (clsDrugInfoQry == null)
            {
                strError.Append("clsDrugInfoQry;");
            }
            else if (clsDrugInfoQry.strDrugCode == null || clsDrugInfoQry.strDrugCode == string.Empty)
            {
                strError.Append("clsDrugInfoQry.strDrugCode;");
            }
            if (clsListDrugMixedInfo == null)
            {
                strError.Append("clsListDrugMixedInfo;");
            }
            // For example, a null query with a null list gives
            // "clsDrugInfoQry;clsListDrugMixedInfo;", and a query with an empty drug code plus a
            // valid list gives "clsDrugInfoQry.strDrugCode;".
            return strError.ToString();
        }
    }
}
