/*
 * Maps one CLINIC_SYSTEM_CLASS_DICT row: a code, name and input code with a nullable serial
 * number.
 */
namespace ModelMapping
{
    /// <summary>
    /// CLINIC_SYSTEM_CLASS_DICT
    /// </summary>
    public class ClinicSystemClassDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string ClinicSystemClassCode { get; set; }

        public virtual string ClinicSystemClassName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
