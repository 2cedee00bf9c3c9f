/*
 * Holds one planned operation name and its scale; patient, stay, schedule and operation number sit
 * in Id.
 */
namespace ModelMapping
{
    /// <summary>
    /// SCHEDULED_OPERATION_NAME: 拟行手术名称
    /// </summary>
    public class ScheduledOperationName
    {
        public virtual ScheduledOperationNameId Id { get; set; }

        public virtual string Operation { get; set; }

        public virtual string OperationScale { get; set; }
    }
}
