/*
 * One reading: time point, sign name, nullable double value with units, plus patient, visit,
 * recording date and hospital ID.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 生命体征记录
    /// </summary>
    public class IHDVitalSignsRec
    {
        public DateTime? dtTimePoint { get; set; }

        public string strVitalSigns { get; set; }

        /// <summary>
        /// Numeric only, so a reading that is not a number cannot be held here.
        /// </summary>
        public double? dVitalSignsValues { get; set; }

        public string strUnits { get; set; }

        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public DateTime? dtRecodingDate { get; set; }

        public string strHospitalID { get; set; }
    }
}
