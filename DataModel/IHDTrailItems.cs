/*
 * Follow-up item with a long item ID, patient and visit details, the recording doctor, time and
 * department, the item text, and a separate group of delete fields.
 */
using System;
namespace EMRS.DataModel
{
    /// <summary>
    /// 随访事项
    /// </summary>
    public class IHDTrailItems
    {
        public long? lItemID { get; set; }

        public string strPatientID { get; set; }

        public string strPatientName { get; set; }

        public int? nVisitId { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNo { get; set; }

        public string strRecordDoctorId { get; set; }

        public string strRecordDoctorName { get; set; }

        public DateTime? dtRecordDateTime { get; set; }

        public string strRecordDept { get; set; }

        public string strItemDepict { get; set; }

        /// <summary>
        /// Delete time, doctor and description start null; the class neither ties them together nor
        /// marks the record deleted.
        /// </summary>
        public DateTime? dtDeleteDateTime { get; set; }

        public string strDeleteDoctorID { get; set; }

        public string strDeleteDoctorName { get; set; }

        public string strDeleteDepict { get; set; }
    }
}
