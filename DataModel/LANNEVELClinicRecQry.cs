/*
 * Query criteria for outpatient clinic records: patient, visit date and number, and the visit's
 * name, sex, charge type, clinic type, dept and doctor.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊病历记录查询条件
    /// </summary>
    public class LANNEVELClinicRecQry
    {
        public string strPatientID { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNO { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public string strChargeType { get; set; }

        public string strClinicType { get; set; }

        public string strVisitDept { get; set; }

        public string strDoctor { get; set; }

        /// <summary>
        /// A nullable bool, so it holds true, false or null when left unset.
        /// </summary>
        public bool? bSearchReturned { get; set; }
    }
}
