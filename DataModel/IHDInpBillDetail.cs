/*
 * One billed item of an inpatient visit, placed by item number. It holds charge class, item code,
 * name, spec and units, amount, costs, charges and special charges, and billing time. It also
 * holds the ordered-by and performed-by codes with their names, the operator and the receipt
 * number.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 住院费用明细 (INP_BILL_DETAIL).
    /// </summary>
    public class IHDInpBillDetail
    {
        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }

        public int? nItemNo { get; set; }

        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strItemSpec { get; set; }

        public string strUnits { get; set; }

        public double? dAmount { get; set; }

        /// <summary>
        /// dCosts, dCharges and dSpecialCharges are separate nullable doubles; this type computes
        /// none of them from dAmount, so each must be supplied.
        /// </summary>
        public double? dCosts { get; set; }

        public double? dCharges { get; set; }

        public double? dSpecialCharges { get; set; }

        public DateTime? dtBillingDateTime { get; set; }

        public string strOrderedBy { get; set; }

        public string strOrderedByName { get; set; }

        public string strPerformedBy { get; set; }

        public string strPerformedByName { get; set; }

        public string strOperatorNo { get; set; }

        public string strOperatorName { get; set; }

        public string strRCPTNo { get; set; }
    }
}
