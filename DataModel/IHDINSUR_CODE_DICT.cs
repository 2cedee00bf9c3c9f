/*
 * One row of the insurance code dictionary: a charge type, a set of abbreviated string columns and
 * a single nullable number, dYBDJ.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 收费对照医保码 (INSUR_CODE_DICT).
    /// </summary>
    public class IHDINSUR_CODE_DICT
    {
        public string StrChargeType { get; set; }

        public string StrYBDM { get; set; }

        public string StrYBFL { get; set; }

        public string StrYBMC { get; set; }

        public string StrYBJX { get; set; }

        public string StrYBDW { get; set; }

        public string StrSFYB { get; set; }

        public string StrZFBL { get; set; }

        public string StrMZFL { get; set; }

        public string StrZYFL { get; set; }

        /// <summary>
        /// The only non-string column, and a double, so amounts may show binary rounding.
        /// </summary>
        public double? dYBDJ { get; set; }

        public string StrPYT { get; set; }

        public string StrInsu { get; set; }
    }
}
