/*
 * Holds one temporary outpatient bill item, keyed by visit date, visit number and item number,
 * with its class, receipt class, code, name, spec, amount, units and performer.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊收费临时记录
    /// </summary>
    public class LANNEVELOutpBillItemsTemp
    {
        public DateTime? VisitDate { get; set; }

        public int? VisitNO { get; set; }

        public int? ItemNO { get; set; }

        public string ItemClass { get; set; }

        public string ClassOnRcpt { get; set; }

        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public string ItemSpec { get; set; }

        public double? Amount { get; set; }

        public string Units { get; set; }

        public string PerformedBy { get; set; }

        /// <summary>
        /// Cost and Charges are two separate values; nothing here derives one from the other.
        /// </summary>
        public double? Cost { get; set; }

        public double? Charges { get; set; }
    }
}
