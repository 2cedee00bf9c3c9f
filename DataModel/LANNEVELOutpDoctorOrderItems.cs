/*
 * Holds one outpatient order line for a visit date and number: the drug's class, code, name, spec
 * and firm, then its dosing, frequency, days, amounts, repetition, units and packaging.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊医嘱明细
    /// </summary>
    public class LANNEVELOutpDoctorOrderItems
    {
        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNO { get; set; }

        public string strPhamClass { get; set; }

        public string strPhamCode { get; set; }

        public string strPhamName { get; set; }

        public string strPhamSpec { get; set; }

        public string strFirmID { get; set; }

        /// <summary>
        /// The dose, total amount and number fields each sit next to their own unit string rather
        /// than sharing one unit.
        /// </summary>
        public double? dPerAmount { get; set; }

        public string strPUnit { get; set; }

        public string strFrequency { get; set; }

        public int? nDays { get; set; }

        public double? dAmount { get; set; }

        public int? nRepetition { get; set; }

        public string strUnit { get; set; }

        public int? nNumbers { get; set; }

        public string strNUnit { get; set; }

        /// <summary>
        /// An int?, so a missing package size reads as null rather than 0.
        /// </summary>
        public int? nNumberPerPackage { get; set; }
    }
}
