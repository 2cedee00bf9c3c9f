/*
 * Maps ACT_INDEX, one row per recorded activity: its id, class, subclass and code, a depiction,
 * four timestamps, subject and object each as id and text, location, three index strings, visit
 * date and id, status code and text, title and keyword.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// ACT_INDEX: 活动索引
    /// </summary>
    public class ActIndex
    {
        /// <summary>
        /// ActId and VisitId are decimal?, so they hold whole numbers beyond long range as well as
        /// null.
        /// </summary>
        public virtual decimal? ActId { get; set; }

        public virtual string ActClassCode { get; set; }

        public virtual string ActSubclassCode { get; set; }

        public virtual string ActCode { get; set; }

        public virtual string ActDepict { get; set; }

        /// <summary>
        /// The four times are kept apart: when the activity happened and ended, when it was
        /// recorded, and when it was last modified.
        /// </summary>
        public virtual DateTime? ActTime { get; set; }

        public virtual DateTime? ActEndTime { get; set; }

        public virtual DateTime? ActRecordTime { get; set; }

        public virtual DateTime? ActLastModifyTime { get; set; }

        public virtual string SubjectId { get; set; }

        public virtual string Subject { get; set; }

        public virtual string ObjectId { get; set; }

        public virtual string Object { get; set; }

        public virtual string ActLocation { get; set; }

        public virtual string Index1 { get; set; }

        public virtual string Index2 { get; set; }

        public virtual string Index3 { get; set; }

        public virtual DateTime? VisitDate { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual string ActStatusCode { get; set; }

        public virtual string ActStatusDepict { get; set; }

        public virtual string ActTitle { get; set; }

        public virtual string ActKeyword { get; set; }
    }
}
