/*
 * Holds one exam billing line: exam and item numbers, patient and visit, charge item code, name,
 * spec and units, amount, costs, charges, bill time and staff. chItemClass is a nullable char, not
 * IHDEnumChargeItemClass, but because each member of that enum is valued by its letter, an
 * explicit cast converts between the two.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDExamBillItems
    {
        public char? chItemClass { get; set; }

        public double? dAmount { get; set; }

        public double? dCharges { get; set; }

        public double? dCosts { get; set; }

        public DateTime? dtBillDateTime { get; set; }

        public int? nChargeItemNo { get; set; }

        public int? nExamItemNo { get; set; }

        public int? nVerifiedIndicator { get; set; }

        public int? nVisitID { get; set; }

        public string strExamNo { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strItemSpec { get; set; }

        public string strOperatorNo { get; set; }

        public string strOrderedBy { get; set; }

        public string strPatientID { get; set; }

        public string strPerformedBy { get; set; }

        public string strUnits { get; set; }
    }
}
