/*
 * Maps ACT_INDEX_TEMP: it repeats every ACT_INDEX field except ActId, has SerialNo in its place,
 * and adds client and operator ids and three QryIndex strings.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// ACT_INDEX_TEMP: 活动索引临时记录 (客户端录入缓存)
    /// </summary>
    public class ActIndexTemp
    {
        /// <summary>
        /// A decimal?, so a row can exist before a serial number is assigned.
        /// </summary>
        public virtual decimal? SerialNo { get; set; }

        /// <summary>
        /// ActClientId and OperatorId have no counterpart in ActIndex, so copying a row into
        /// ActIndex field by field leaves them behind.
        /// </summary>
        public virtual string ActClientId { get; set; }

        public virtual string OperatorId { get; set; }

        public virtual string ActClassCode { get; set; }

        public virtual string ActSubclassCode { get; set; }

        public virtual string ActCode { get; set; }

        public virtual string ActDepict { get; set; }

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

        /// <summary>
        /// QryIndex1 to QryIndex3 sit beside Index1 to Index3 and, like the client and operator
        /// ids, exist only in this class.
        /// </summary>
        public virtual string QryIndex1 { get; set; }

        public virtual string QryIndex2 { get; set; }

        public virtual string QryIndex3 { get; set; }
    }
}
