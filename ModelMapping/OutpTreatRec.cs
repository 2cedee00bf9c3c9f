/*
 * Holds one line of an outpatient treatment record, keyed like a prescription line by SerialNo
 * plus ItemNo. Each line carries its visit, the item, amount, frequency, performer, costs,
 * charges, charge indicator and an appointment number with its item number.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OUTP_TREAT_REC: 门诊治疗记录
    /// </summary>
    public class OutpTreatRec
    {
        public virtual OutpTreatRecId Id { get; set; }

        public virtual DateTime? VisitDate { get; set; }

        public virtual decimal? VisitNo { get; set; }

        /// <summary>
        /// ItemClass is a string here but a char? in OutpPriceInfoId, so matching the two needs a
        /// conversion, for example "A"[0] == 'A'.
        /// </summary>
        public virtual string ItemClass { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual string ItemName { get; set; }

        public virtual string ItemSpec { get; set; }

        public virtual string Units { get; set; }

        public virtual decimal? Amount { get; set; }

        public virtual string Frequency { get; set; }

        public virtual string PerformedBy { get; set; }

        public virtual decimal? Costs { get; set; }

        public virtual decimal? Charges { get; set; }

        public virtual decimal? ChargeIndicator { get; set; }

        public virtual string AppointNo { get; set; }

        public virtual decimal? AppointItemNo { get; set; }
    }
}
