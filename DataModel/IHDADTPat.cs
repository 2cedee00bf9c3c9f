/*
 * Holds one patient from admission or transfer registration: name, sex, patient ID and inpatient
 * number, ward, and the transfer time. The departments moved from and to are each kept both by
 * code and by name. Birth date and age are both stored, and nothing here derives one from the
 * other.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 入院、转科登记病人
    /// </summary>
    public class IHDADTPat
    {
        public string strName { get; set; }

        public string strPatientID { get; set; }

        public string strDeptTransferredTo { get; set; }

        public string strWardCode { get; set; }

        public string strDeptNameTransferredTo { get; set; }

        public string strDeptTransferredFrom { get; set; }

        public DateTime? dtTransferDateTime { get; set; }

        public string strDeptNameTransferredFrom { get; set; }

        public DateTime? dtBirthDate { get; set; }

        public string strSex { get; set; }

        public string strInpNo { get; set; }

        public int? nAge { get; set; }
    }
}
