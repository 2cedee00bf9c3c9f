/*
 * Criteria for act index searches. Beside the same time ranges, object ID, status code and visit
 * fields that IHDActDateQry has, it adds an act ID, an act code, a subclass code and the three
 * index strings. The time criteria are From/To pairs on act time and on modify time.
 */
using System;
namespace EMRS.DataModel
{
    /// <summary>
    /// 活动索引检索条件
    /// </summary>
    public class IHDActQry
    {
        public long? lActID { get; set; }

        public DateTime? dtActTimeFrom { get; set; }

        public DateTime? dtActTimeTo { get; set; }

        public DateTime? dtModifyTimeFrom { get; set; }

        public DateTime? dtModifyTimeTo { get; set; }

        public string strObjectID { get; set; }

        public string strActCode { get; set; }

        public string strActSubClassCode { get; set; }

        public string strActStatusCode { get; set; }

        public string strIndex1 { get; set; }

        public string strIndex2 { get; set; }

        public string strIndex3 { get; set; }

        public int? nVisitID { get; set; }

        public DateTime? dtVisitDate { get; set; }
    }
}
