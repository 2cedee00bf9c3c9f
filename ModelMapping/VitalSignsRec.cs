/*
 * One vital-sign reading: the composite VitalSignsRecId key, a nullable numeric value, its units
 * and a hospital code.
 */
namespace ModelMapping
{
    /// <summary>
    /// VITAL_SIGNS_REC: 生命体征记录
    /// </summary>
    public class VitalSignsRec
    {
        public virtual VitalSignsRecId Id { get; set; }

        public virtual decimal? VitalSignsValues { get; set; }

        public virtual string Units { get; set; }

        public virtual string HospitalCode { get; set; }
    }
}
