/*
 * Key of a doctor order: a patient ID string plus three non-nullable decimals, so an unset number
 * part reads as 0 rather than null.
 */
namespace ModelMapping
{
    /// <summary>
    /// The key of DOCTOR_ORDERS.
    /// </summary>
    public class DoctorOrdersId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal OrderNo { get; set; }

        public virtual decimal OrderSubNo { get; set; }
    }
}
