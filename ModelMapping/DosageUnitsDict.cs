/*
 * Maps one dosage unit entry: a unit name, a conversion ratio paired with a base unit, an input
 * code and a nullable serial number.
 */
namespace ModelMapping
{
    /// <summary>
    /// DOSAGE_UNITS_DICT
    /// </summary>
    public class DosageUnitsDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string DosageUnits { get; set; }

        /// <summary>
        /// Null when no ratio is stored; the class itself applies no conversion.
        /// </summary>
        public virtual decimal? ConversionRatio { get; set; }

        public virtual string BaseUnits { get; set; }

        public virtual string InputCode { get; set; }
    }
}
