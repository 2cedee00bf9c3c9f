/*
 * Links a user to a patient over nullable start and end dates, plus a nullable int validity value.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatientOfUserInfo
    {
        public string strUserID { get; set; }

        public string strPatientID { get; set; }

        public DateTime? dtStartDate { get; set; }

        public DateTime? dtEndDate { get; set; }

        public int? nValid { get; set; }
    }
}
