/*
 * One reminder row with patient ID, visit ID and item number, entry and reminder timestamps, text
 * and operator; every field is nullable.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人护嘱（提醒）记录
    /// </summary>
    public class IHDReminderRec
    {
        public string strPatientID { get; set; }
        public int? nVisitID { get; set; }
        public int? nItemNo { get; set; }
        public DateTime? dtEnterDateTime { get; set; }
        public DateTime? dtReminderDate { get; set; }
        public string strContext { get; set; }
        public string strOperator { get; set; }
    }
}
