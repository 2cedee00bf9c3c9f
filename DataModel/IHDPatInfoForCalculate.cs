/*
 * A flat record of a patient's id, visit, bed, diagnosis, name, sex, birth date, charge type,
 * nullable total costs and inpatient number.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatInfoForCalculate
    {
        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }

        public int? nBedNo { get; set; }

        public string strDiagnosis { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public DateTime? dtDateOfBirth { get; set; }

        public string strChargeType { get; set; }

        public double? dTotalCosts { get; set; }

        public string strInpNo { get; set; }
    }
}
