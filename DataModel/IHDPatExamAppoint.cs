/*
 * Carries one examination appointment and its exam items. It holds the patient's name, sex, birth
 * date, bed and inpatient number, the requesting department, the exam class, request and schedule
 * times, and a notice.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatExamAppoint
    {
        /// <summary>
        /// Initialized to an empty IHDPatExamItemList, so a newly created appointment already has
        /// an item list ready to fill.
        /// </summary>
        public IHDPatExamItemList clsListExamItem { get; set; } = new IHDPatExamItemList();

        public DateTime? dtDateOfBirth { get; set; }

        public DateTime? dtReqDateTime { get; set; }

        public DateTime? dtScheduledDate { get; set; }

        public IHDEnumResultStatus? eReultStatus { get; set; }

        public int? nBedNo { get; set; }

        public string strBedLabel { get; set; }

        public string strDeptName { get; set; }

        public string strExamClass { get; set; }

        public string strExamNo { get; set; }

        public string strExamSubClass { get; set; }

        public string strInpNo { get; set; }

        public string strName { get; set; }

        public string strNotice { get; set; }

        public string strPatientID { get; set; }

        public string strReqDept { get; set; }

        public string strSex { get; set; }
    }
}
