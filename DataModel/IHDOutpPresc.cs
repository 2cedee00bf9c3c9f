/*
 * A flat record of one line of an outpatient prescription. Its key is the visit date, visit number
 * and serial number, and it also carries the prescription number and item number. It holds the
 * drug with its spec, maker ID and units, the dosage and frequency, and the line's cost, charges
 * and dispensary.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊处方
    /// </summary>
    public class IHDOutpPresc
    {
        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNO { get; set; }

        public string strSerialNO { get; set; }

        public int? nPrescNO { get; set; }

        public string strPrescID { get; set; }

        public int? nItemNO { get; set; }

        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strDrugCode { get; set; }

        public string strDrugName { get; set; }

        public string strDrugSpec { get; set; }

        public string strFirmID { get; set; }

        public string strUnits { get; set; }

        public int? nRepetition { get; set; }

        /// <summary>
        /// dAmount and dDosage are separate quantities; the dosage carries its own unit in
        /// strDosageUnits.
        /// </summary>
        public double? dAmount { get; set; }

        public double? dDosage { get; set; }

        public string strDosageUnits { get; set; }

        public string strAdministration { get; set; }

        public string strFrequency { get; set; }

        public int? nProvidedIndicator { get; set; }

        /// <summary>
        /// Cost and charges are stored separately as nullable doubles, and this class does not
        /// compute one from the other.
        /// </summary>
        public double? dCost { get; set; }

        public double? dCharges { get; set; }

        public int? nChargeIndicator { get; set; }

        /// <summary>
        /// The dispensary is held both as this value and as its name in strDispensaryName, and the
        /// two are set independently.
        /// </summary>
        public string strDispensary { get; set; }

        public string strDispensaryName { get; set; }

        public string strPrescClass { get; set; }

        public string strMeno { get; set; }
    }
}
