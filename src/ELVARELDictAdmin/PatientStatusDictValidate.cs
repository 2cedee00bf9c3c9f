/*
 * Reports whether a patient-status list object was supplied, returning true for any non-null
 * instance and false for null.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class PatientStatusDictValidate
    {
        public bool NullValueOfValidate(IHDPatientStatusList clsListPatientStatus)
        {
            if (clsListPatientStatus == null)
                return false;
            else
                return true;
        }
    }
}
