/*
 * Checks drug dispense search arguments and returns the names of the bad ones, each followed by a
 * semicolon. An empty string means every check passed.
 */
using System.Text;
using EMRS.DataModel;
namespace DataDeal.IHDMateriaTreat
{
    #region 药品发药参数验证类
    /// <summary>
    /// 药品发药参数验证类
    /// </summary>
    internal class IHDDrugDispenseListValidate
    {
        public string SearchDrugDispenseListByDeptValidate(IHDDrugDispenseQuery clsDrugDispenseQry, IHDDrugDispenseList clsListDrugDispense)
        {
            StringBuilder sBuilder = new StringBuilder();

            // The department search checks only the list; the query argument is not examined.
            if (clsListDrugDispense == null)
                sBuilder.Append("clsListDrugDispense;");

            return sBuilder.ToString();
        }

        public string SearchDrugDispenseListByPIDValidate(IHDDrugDispenseQuery clsDrugDispenseQry, IHDDrugDispenseList clsListDrugDispense)
        {
            StringBuilder sBuilder = new StringBuilder();

            // With a missing patient ID and a null list, the result is
            // "clsDrugDispenseQry.strPatientID;clsListDrugDispense;".
            if (string.IsNullOrEmpty(clsDrugDispenseQry.strPatientID))
                sBuilder.Append("clsDrugDispenseQry.strPatientID;");

            if (clsListDrugDispense == null)
                sBuilder.Append("clsListDrugDispense;");

            return sBuilder.ToString();
        }
    }
    #endregion
}
