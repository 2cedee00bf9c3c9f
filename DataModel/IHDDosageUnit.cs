/*
 * Describes one dosage unit with its base unit and a decimal conversion ratio, plus serial number
 * and input code.
 */
namespace EMRS.DataModel
{
    public class IHDDosageUnit
    {
        public int? nSerialNO { get; set; }

        public decimal? decConversionRatio { get; set; }

        public string strInputCode { get; set; }

        public string strbaseUnit { get; set; }

        public string strDosageUnits { get; set; }
    }
}
