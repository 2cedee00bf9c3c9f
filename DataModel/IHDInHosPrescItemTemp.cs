/*
 * A held drug line of an inpatient prescription carrying prescription date, number and item
 * number, with drug details, quantity, cost and payments.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 住院病人处方暂存明细
    /// </summary>
    public class IHDInHosPrescItemTemp
    {
        public DateTime? dtPrescDate { get; set; }
        /// <summary>
        /// Unlike IHDInHosPrescItem's string strPrescNo, the number here is an int, so moving
        /// between the two needs conversion.
        /// </summary>
        public int? nPrescNo { get; set; }
        public int? nItemNo { get; set; }
        public string strDrugCode { get; set; }
        public string strDrugName { get; set; }
        public string strDrugSpec { get; set; }
        public string strFirmId { get; set; }
        public string strPackageSpec { get; set; }
        public string strPackageUnits { get; set; }
        public double? dQuantity { get; set; }
        public double? dCost { get; set; }
        public double? dPayMents { get; set; }
    }
}
