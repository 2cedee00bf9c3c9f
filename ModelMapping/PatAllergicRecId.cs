/*
 * Keys an allergy record by item number, OutpOrInp, patient and record date; the second
 * constructor sets all four at once.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// PAT_ALLERGIC_REC的键
    /// </summary>
    public class PatAllergicRecId : CompositeKey
    {
        /// <summary>
        /// Leaves ItemNo at 0, RecDate at DateTime.MinValue and both strings null until they are
        /// set.
        /// </summary>
        public PatAllergicRecId()
        {
        }

        /// <summary>
        /// Copies each argument into its key part; for example, (1, "x", "P1", d) gives ItemNo 1,
        /// OutpOrInp "x", PatientId "P1" and RecDate d.
        /// </summary>
        public PatAllergicRecId(decimal decItemNo, string strOutpOrInp, string strPatientId, DateTime dtRecDate)
        {
            ItemNo = decItemNo;
            OutpOrInp = strOutpOrInp;
            PatientId = strPatientId;
            RecDate = dtRecDate;
        }

        public decimal ItemNo { get; set; }

        public string OutpOrInp { get; set; }

        public string PatientId { get; set; }

        public DateTime RecDate { get; set; }
    }
}
