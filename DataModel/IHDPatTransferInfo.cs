/*
 * Records a patient's department transfer for a visit. It holds the department stayed in and the
 * department transferred to, each as a code and a name, plus the admission and discharge times and
 * the doctor in charge with that doctor's department.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人转科信息
    /// </summary>
    public class IHDPatTransferInfo
    {
        public DateTime? dtAdmissionDateTime { get; set; }

        public string strDeptStayed { get; set; }

        public string strDeptTransferedTo { get; set; }

        public DateTime? dtDischargeDateTime { get; set; }

        public string strDoctorInCharge { get; set; }

        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strDeptNameStayed { get; set; }

        public string strDeptNameTransferedTo { get; set; }

        public string strDoctorDept { get; set; }
    }
}
