/*
 * Maps BED_CLASS_DICT: a decimal? serial number, the bed class code and name, and an input code.
 */
namespace ModelMapping
{
    /// <summary>
    /// BED_CLASS_DICT
    /// </summary>
    public class BedClassDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string BedClassCode { get; set; }

        public virtual string BedClassName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
