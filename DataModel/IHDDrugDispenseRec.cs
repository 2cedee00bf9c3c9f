/*
 * Holds one drug dispensing record as plain properties with no logic. It brings together patient,
 * visit, order number and sub-number, dispensary, drug code, spec, units and firm, amount,
 * provider, orderer, and cost and charge values. Every number and date is nullable.
 * nChargeIndicator is held as a plain nullable int, not as IHDEnumChargeIndicator.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 药品发放记录 (DRUG_DISPENSE_REC).
    /// </summary>
    public class IHDDrugDispenseRec
    {
        public string strPatientId { get; set; }

        public int? nVisitID { get; set; }

        public int? nOrderNo { get; set; }

        public int? nOrderSubNo { get; set; }

        public DateTime? dtDispensaryDatetime { get; set; }

        public string strDispensary { get; set; }

        public string strDrugCode { get; set; }

        public string strDrugSpec { get; set; }

        public string strDrugUnits { get; set; }

        public string strFirmId { get; set; }

        public int? nDispensaryAmount { get; set; }

        public string strDispensaryProvider { get; set; }

        public string strOrderedby { get; set; }

        public int? nChargeIndicator { get; set; }

        public double? dCosts { get; set; }

        public double? dCharges { get; set; }
    }
}
