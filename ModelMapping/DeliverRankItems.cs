/*
 * Maps one DELIVER_RANK_ITEMS row, one patient's item on a shift handover. It is keyed by the
 * related serial number, item number and sub-number, and it stores the patient, bed, diagnosis,
 * rank, content and vital signs.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// DELIVER_RANK_ITEMS: 交接班病人项目.
    /// </summary>
    public class DeliverRankItems
    {
        public virtual DeliverRankItemsId Id { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual string Name { get; set; }

        /// <summary>
        /// Both the numeric BedNo and the text BedLabel are stored.
        /// </summary>
        public virtual decimal? BedNo { get; set; }

        public virtual string BedLabel { get; set; }

        public virtual string Diagnose { get; set; }

        /// <summary>
        /// The rank code and rank name are both stored on the row.
        /// </summary>
        public virtual string DeliverRankCode { get; set; }

        public virtual string DeliverRankName { get; set; }

        public virtual string Content { get; set; }

        public virtual DateTime? VitalTime { get; set; }

        /// <summary>
        /// TemperatureType and TemperatureValue are numbers, while Pulse and Breath are text.
        /// </summary>
        public virtual decimal? TemperatureType { get; set; }

        public virtual decimal? TemperatureValue { get; set; }

        public virtual string Pulse { get; set; }

        public virtual string Breath { get; set; }
    }
}
