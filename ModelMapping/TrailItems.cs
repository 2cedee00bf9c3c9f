/*
 * Holds one follow-up item for a patient. The patient's name is stored beside the ID, along with
 * both a stay number and a visit date and number, and a description. Record fields give doctor ID,
 * name, time and department, and Delete fields give doctor ID, name, time and a description.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// TRAIL_ITEMS: 随访事项
    /// </summary>
    public class TrailItems
    {
        public virtual decimal? ItemId { get; set; }

        public virtual string PatientId { get; set; }

        public virtual string PatientName { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual DateTime? VisitDate { get; set; }

        public virtual decimal? VisitNo { get; set; }

        public virtual string RecordDoctorId { get; set; }

        public virtual string RecordDoctorName { get; set; }

        public virtual DateTime? RecordDatetime { get; set; }

        public virtual string RecordDept { get; set; }

        public virtual string ItemDepict { get; set; }

        /// <summary>
        /// The Delete fields are all nullable, so a row can exist with none of them set.
        /// </summary>
        public virtual DateTime? DeleteDatetime { get; set; }

        public virtual string DeleteDoctorId { get; set; }

        public virtual string DeleteDoctorName { get; set; }

        public virtual string DeleteDepict { get; set; }
    }
}
