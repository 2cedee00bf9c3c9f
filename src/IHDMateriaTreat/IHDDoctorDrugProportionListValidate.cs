/*
 * Validates a doctor drug proportion search before it runs. It returns the names of bad inputs
 * joined with semicolons, or an empty string when the query and the result list are both usable.
 */
namespace DataDeal.IHDMateriaTreat
{
    using EMRS.DataModel;
    using System.Runtime.CompilerServices;
    using System.Text;

    internal class IHDDoctorDrugProportionListValidate
    {
        public string SearchDoctorDrugProportionValidate(IHDDoctorDrugProportionQry clsDoctorDrugProportionQry, IHDDoctorDrugProportionList clsListDoctorDrugProportion)
        {
            StringBuilder builder = new StringBuilder();
            if (clsDoctorDrugProportionQry == null)
            {
                builder.Append("clsDoctorDrugProportionQry;");
            }
            else
            {
                // Fields are only read when the query exists, so a null query yields one message
                // instead of a null reference.
                if (string.IsNullOrEmpty(clsDoctorDrugProportionQry.strDeptCode) || (clsDoctorDrugProportionQry.strDeptCode == string.Empty))
                {
                    builder.Append("clsDoctorDrugProportionQry.strDeptCode;");
                }
                // Only a reversed range fails; equal bounds pass.
                if (clsDoctorDrugProportionQry.dtFrom > clsDoctorDrugProportionQry.dtTo)
                {
                    builder.Append("clsDoctorDrugProportionQry.dtFrom;");
                }
            }
            if (clsListDoctorDrugProportion == null)
            {
                builder.Append("clsListDoctorDrugProportion;");
            }
            return builder.ToString();
        }
    }
}
