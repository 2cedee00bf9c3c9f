namespace ModelMapping
{
    /// <summary>
    /// DOCTOR_ORDERS: 医生医嘱（未转抄的临时医嘱）.
    /// </summary>
    public class DoctorOrders
    {
        public virtual DoctorOrdersId Id { get; set; }
    }
}
