/*
 * Criteria made of start and end dates, a patient source and a doctor name. Nothing here checks
 * that the start comes before the end.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDMessageQry
    {
        public DateTime? dtEndDate { get; set; }

        public DateTime? dtStartDate { get; set; }

        public string strPatientSource { get; set; }

        public string strstrDoctorName { get; set; }
    }
}
