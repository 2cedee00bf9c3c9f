/*
 * One patient expected for discharge. It holds the admission, creation and expected-discharge
 * times, the bed number and label, diagnosis, name, sex and patient ID.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 预出院病人
    /// </summary>
    public class IHDPreDischargePat
    {
        public DateTime? dtAdmissionDatetime { get; set; }

        public DateTime? dtCreateDatetime { get; set; }

        public DateTime? dtDischargeDateExpected { get; set; }

        public int? nBedNo { get; set; }

        public string strBedLabel { get; set; }

        public string strDiagnosis { get; set; }

        public string strName { get; set; }

        public string strPatientID { get; set; }

        public string strSex { get; set; }
    }
}
