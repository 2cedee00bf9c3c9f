/*
 * Holds one charge row for a patient visit: a serial number, the charge type, three grouping
 * strings, the item class, code, name, spec and units, a quantity, who ordered and performed it,
 * an operator number, and two money values. Every value-type property is nullable, so a field that
 * was never set reads as null rather than zero.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 住院患者临时收费.
    /// </summary>
    public class IHDInpChargeItemTemp
    {
        public long? lSerialNo { get; set; }

        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }

        public string strChargeType { get; set; }

        public string strSubject { get; set; }

        /// <summary>
        /// strSubject, strIndex1 and strIndex2 have the same names and types as the three fields of
        /// IHDInpChargeItemTempQry.
        /// </summary>
        public string strIndex1 { get; set; }

        public string strIndex2 { get; set; }

        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strItemSpec { get; set; }

        public string strUnits { get; set; }

        public double? dAmount { get; set; }

        public string strOrderedBy { get; set; }

        public string strPerformedBy { get; set; }

        public string strOperatorNo { get; set; }

        public double? dCosts { get; set; }

        public double? dCharges { get; set; }
    }
}
