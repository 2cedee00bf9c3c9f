/*
 * Carries one in-hospital patient's identity, visit, ward, bed, inpatient number, diagnosis,
 * charge type, nullable total costs, sex and birth date as one flat record.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术预约申请用的在院病人
    /// </summary>
    public class IHDPatOperApply
    {
        public DateTime? dtDateOfBirth { get; set; }

        public double? dTotalCosts { get; set; }

        public int? nBedNo { get; set; }

        public int? nVisitID { get; set; }

        public string strChargeType { get; set; }

        public string strDiagnosis { get; set; }

        public string strInpNo { get; set; }

        public string strName { get; set; }

        public string strPatientID { get; set; }

        public string strSex { get; set; }

        public string strWardCode { get; set; }
    }
}
