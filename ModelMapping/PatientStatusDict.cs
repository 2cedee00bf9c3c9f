/*
 * Holds one patient-status dictionary row: a nullable serial number, code, name and input code.
 */
namespace ModelMapping
{
    /// <summary>
    /// PATIENT_STATUS_DICT
    /// </summary>
    public class PatientStatusDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string PatientStatusCode { get; set; }

        public virtual string PatientStatusName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
