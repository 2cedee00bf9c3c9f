/*
 * One billing line for a visit, placed by visit date, visit number and item number. It carries the
 * receipt number, item class and receipt class, item code, name and spec, amount and unit,
 * performer and four money amounts.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊流水账
    /// </summary>
    public class IHDTBDOutpBillItems
    {
        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNO { get; set; }

        public int? nItemNO { get; set; }

        public string strRcptNo { get; set; }

        public string strItemClass { get; set; }

        public string strClassOnRcpt { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strItemSpec { get; set; }

        public double? dAmount { get; set; }

        public string strUnit { get; set; }

        public string strPerformedBy { get; set; }

        /// <summary>
        /// dCost, dCharge, dSpecialCharge and dPurchasePrice are independent nullable doubles; no
        /// member computes one from another or from dAmount.
        /// </summary>
        public double? dCost { get; set; }

        public double? dCharge { get; set; }

        public double? dSpecialCharge { get; set; }

        public double? dPurchasePrice { get; set; }

        /// <summary>
        /// Kept as a string, so its values are whatever the data source supplies.
        /// </summary>
        public string strMinusFlag { get; set; }
    }
}
