/*
 * Temporary act entry with most of the fields of IHDActIndexInfo. It has no act ID and no hospital
 * fields. Instead it adds a serial number, a client ID and an operator given as an
 * IHDEnumActOperator value. It also adds three query index strings, kept beside the three plain
 * index strings so an entry can carry both sets of values.
 */
using System;
namespace EMRS.DataModel
{
    /// <summary>
    /// 活动索引临时记录(客户端录入缓存)
    /// </summary>
    public class IHDActIndexTemp
    {
        public long? lSerialNo { get; set; }

        public string strActClientId { get; set; }

        public IHDEnumActOperator? eActOperatorId { get; set; }

        public string strActClassCode { get; set; }

        public string strActSubClassCode { get; set; }

        public string strActCode { get; set; }

        public string strActDepict { get; set; }

        public DateTime? dtActTime { get; set; }

        public DateTime? dtActEndTime { get; set; }

        public DateTime? dtActRecordTime { get; set; }

        /// <summary>
        /// Several names here differ from their IHDActIndexInfo counterparts, such as strSubjectId
        /// against strSubjectID and strObjectId against strObjectID, so matching the two types by
        /// exact property name misses them.
        /// </summary>
        public DateTime? dtAcLastModifyTime { get; set; }

        public string strSubjectId { get; set; }

        public string strSubject { get; set; }

        public string strObjectId { get; set; }

        public string strObject { get; set; }

        public string strActLocation { get; set; }

        public string strIndex1 { get; set; }

        public string strIndex2 { get; set; }

        public string strIndex3 { get; set; }

        public string strQryIndex1 { get; set; }

        public string strQryIndex2 { get; set; }

        public string strQryIndex3 { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public int? nVisitID { get; set; }

        public string strActStatusCode { get; set; }

        public string strActStatusDepict { get; set; }

        public string strActTitle { get; set; }

        public string strActKeyWord { get; set; }
    }
}
