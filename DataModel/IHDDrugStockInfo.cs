/*
 * Holds one drug stock row: storage and sub-storage, drug code, spec, firm, units, batch number
 * with its expiry date, quantity and supply indicator. Dose per unit, dose units, administration
 * and notes have the same names as fields of IHDDrugDict. Numbers and the date are nullable.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 药品库存 (DRUG_STOCK).
    /// </summary>
    public class IHDDrugStockInfo
    {
        public string strStorage { get; set; }

        public string strSubStorage { get; set; }

        public string strDrugCode { get; set; }

        public string strDrugSpec { get; set; }

        public string strFirmId { get; set; }

        public string strUnits { get; set; }

        public string strBatchNo { get; set; }

        public DateTime? dtExpireDate { get; set; }

        public double? dQuantity { get; set; }

        public int? nSupplyIndicator { get; set; }

        public string strDoseUnits { get; set; }

        public double? dDosePerUnit { get; set; }

        public string strAdministration { get; set; }

        public string strNotes { get; set; }
    }
}
