/*
 * One record of a cancelled submission: a serial number, and the patient visit by ID, number and
 * date with a clinic-visit flag. It also has the inpatient number and name, the submitting
 * department and doctor each by ID and name, the cancel date and the operator.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 解除病案提交记录
    /// </summary>
    public class IHDCancelSubmitMrRec
    {
        public int? nSerialNo { get; set; }

        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public bool? bIsClinicVisit { get; set; }

        public string strInpNo { get; set; }

        public string strPatientName { get; set; }

        public string strSubmitDeptCode { get; set; }

        public string strSubmitDept { get; set; }

        public string strSubmitDoctorId { get; set; }

        public string strSubmitDoctor { get; set; }

        public DateTime? dtCancelSubmitDate { get; set; }

        public string strOperator { get; set; }
    }
}
