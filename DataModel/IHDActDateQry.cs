/*
 * Criteria for finding act dates: From/To ranges on act time and on modify time, plus an object
 * ID, a status code, and a visit given by number and date.
 */
using System;
namespace EMRS.DataModel
{
    /// <summary>
    /// 活动日期检索条件
    /// </summary>
    public class IHDActDateQry
    {
        public DateTime? dtActTimeFrom { get; set; }

        public DateTime? dtActTimeTo { get; set; }

        public DateTime? dtModifyTimeFrom { get; set; }

        public DateTime? dtModifyTimeTo { get; set; }

        public string strObjectID { get; set; }

        public string strActStatusCode { get; set; }

        public int? nVisitID { get; set; }

        public DateTime? dtVisitDate { get; set; }
    }
}
