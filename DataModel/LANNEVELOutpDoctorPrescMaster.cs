/*
 * Holds the master row of an outpatient prescription: visit date and number, patient and
 * outpatient ids, the patient's name, sex, age and identity, charge type, contract unit, orderer,
 * prescriber and charge flag.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊用药主记录
    /// </summary>
    public class LANNEVELOutpDoctorPrescMaster
    {
        public DateTime? VisitDate { get; set; }

        public int? VisitNO { get; set; }

        public string PatientID { get; set; }

        public int? OutpID { get; set; }

        /// <summary>
        /// VisitTime is a string kept apart from the DateTime? VisitDate.
        /// </summary>
        public string VisitTime { get; set; }

        public string Name { get; set; }

        public string Sex { get; set; }

        public int? Age { get; set; }

        public string Identity { get; set; }

        public string ChargeType { get; set; }

        public string UnitInContract { get; set; }

        public string OrderBy { get; set; }

        public string PrescRiber { get; set; }

        public int? ChargeFlag { get; set; }
    }
}
