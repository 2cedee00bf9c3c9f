/*
 * Maps one NURSING_CLASS_DICT row: serial number, nursing class code and name, and input code,
 * each nullable.
 */
namespace ModelMapping
{
    /// <summary>
    /// NURSING_CLASS_DICT
    /// </summary>
    public class NursingClassDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string NursingClassCode { get; set; }

        public virtual string NursingClassName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
