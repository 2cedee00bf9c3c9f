/*
 * One exam notice for a patient: scheduled date, exam class, number and subclass, patient id and
 * name, and a status held as a plain string.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDMessageInfo
    {
        public DateTime? dtScheduledDate { get; set; }

        public string strExamClass { get; set; }

        public string strExamNo { get; set; }

        public string strExamSubClass { get; set; }

        public string strPatientId { get; set; }

        public string strPatientName { get; set; }

        public string strStatus { get; set; }
    }
}
