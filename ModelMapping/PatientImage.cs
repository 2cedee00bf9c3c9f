/*
 * Holds one stored patient picture as raw bytes, together with the time and operator of its last
 * change.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// PATIENT_IMAGE: 病人头像，一人一行，键为病人ID
    /// </summary>
    public class PatientImage
    {
        public virtual string PatientId { get; set; }

        /// <summary>
        /// This is a raw byte array and stays null until it is set.
        /// </summary>
        public virtual byte[] PatientImageMember { get; set; }

        public virtual DateTime? ModifyDate { get; set; }

        public virtual string Operator { get; set; }
    }
}
