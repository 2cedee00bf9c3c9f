/*
 * Returns false with an error message when NullValueOfValidate reports the patient ID as empty,
 * and otherwise returns true.
 */
using System.Text;

namespace DataDeal.IHDBloodTreat
{
    public class SearchListValidate : BaseValidate
    {
        public bool CompleteOfValidate(string strPatientID, ref string errtext)
        {
            StringBuilder sbError = new StringBuilder();

            if (this.NullValueOfValidate(strPatientID))
            {
                errtext = "病人ID号无效";
                return false;
            }
            return true;
        }
    }
}
