/*
 * Checks the inputs of two drug dictionary lookups and returns the names of failed inputs, each
 * ended by a semicolon. An empty string means every check passed, so callers test the result for
 * emptiness rather than for null.
 */
namespace DataDeal.IHDMateriaTreat
{
    using EMRS.DataModel;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;

    internal class DrugDictValidate
    {
        public string GetDrugDoseValidate(string strDrugCode, List<string> strListDrugDose)
        {
            StringBuilder builder = new StringBuilder();
            // A null or empty code is reported under the label clsDrugInfo. A dose list that is
            // present but empty passes.
            if (string.IsNullOrEmpty(strDrugCode))
            {
                builder.Append("clsDrugInfo;");
            }
            if (strListDrugDose == null)
            {
                builder.Append("strListDrugDose;");
            }
            return builder.ToString();
        }

        public string GetDrugDictValidate(IHDDrugDictQry clsDrugDictQry, IHDDrugDictList clsListDrugDict)
        {
            StringBuilder builder = new StringBuilder();
            if (clsDrugDictQry == null)
            {
                builder.Append("clsDrugDictQry;");
            }
            if (clsListDrugDict == null)
            {
                builder.Append("clsListDrugDict;");
            }
            return builder.ToString();
        }
    }
}
