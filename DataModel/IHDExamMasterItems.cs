/*
 * Holds one exam item row: exam number, item ID and code, patient local ID, serial and report
 * numbers, scheduled, exam and report times, device, staff and cost. eResultStatus is nullable and
 * holds a one-letter code. The enum names only 'N' as Nonperform and 'C' as
 * OrderStatus_Execute_Canceled2, yet any other letter can still be cast into it.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDExamMasterItems
    {
        public double? dCosts { get; set; }

        public DateTime? dtExamDateTime { get; set; }

        public DateTime? dtReportDateTime { get; set; }

        public DateTime? dtScheduledDate { get; set; }

        public IHDEnumResultStatus? eResultStatus { get; set; }

        public long? lReportNo { get; set; }

        public long? lSerialNo { get; set; }

        public string strDevice { get; set; }

        public string strDicomModality { get; set; }

        public string strExamItem { get; set; }

        public string strExamItemCode { get; set; }

        public string strExamNo { get; set; }

        public string strExamSubClass { get; set; }

        public string strItemID { get; set; }

        public string strNotice { get; set; }

        public string strPatientLocalID { get; set; }

        public string strReporter { get; set; }

        public string strTechnician { get; set; }

        public string strVerifier { get; set; }
    }
}
