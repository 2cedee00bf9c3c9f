/*
 * Holds one patient-class dictionary row: a nullable serial number, code, name and input code.
 */
namespace ModelMapping
{
    /// <summary>
    /// PATIENT_CLASS_DICT
    /// </summary>
    public class PatientClassDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string PatientClassCode { get; set; }

        public virtual string PatientClassName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
