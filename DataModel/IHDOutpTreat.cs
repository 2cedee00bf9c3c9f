/*
 * A flat record of one treatment item of an outpatient visit, keyed by visit date, visit number,
 * serial number and item number. It holds the clinic item class, item details, quantity, cost and
 * charges.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊治疗记录
    /// </summary>
    public class IHDOutpTreat
    {
        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNO { get; set; }

        public string strSerialNO { get; set; }

        public int? nItemNO { get; set; }

        public IHDEnumClinicItemClass? eClinicItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strItemSpec { get; set; }

        public string strUnits { get; set; }

        /// <summary>
        /// An int, unlike the double amounts in the prescription record, so a fractional quantity
        /// cannot be held.
        /// </summary>
        public int? nAmount { get; set; }

        public string strFrequency { get; set; }

        public string strPerformedBy { get; set; }

        public double? dCost { get; set; }

        public double? dCharges { get; set; }

        public int? nChargeIndicator { get; set; }

        public string strApointNO { get; set; }

        public int? nApointItemNO { get; set; }
    }
}
