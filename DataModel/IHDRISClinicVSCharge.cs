/*
 * Pairs a clinic item, given as a class character and a code, with a charge item, given as a class
 * character, number, code, spec and units, plus a nullable amount.
 */
namespace EMRS.DataModel
{
    public class IHDRISClinicVSCharge
    {
        public char? chChargeItemClass { get; set; }

        public int? nChargeItemNo { get; set; }

        public char? chClinicClass { get; set; }

        public int? nAmount { get; set; }

        public string strChargeItemCode { get; set; }

        public string strChargeItemSpec { get; set; }

        public string strClinicItemCode { get; set; }

        public string strUnits { get; set; }
    }
}
