/*
 * Holds one status-change dictionary row: a nullable serial number, code, name and input code.
 */
namespace ModelMapping
{
    /// <summary>
    /// PATIENT_STATUS_CHG_DICT
    /// </summary>
    public class PatientStatusChgDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string PatientStatusChgCode { get; set; }

        public virtual string PatientStatusChgName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
