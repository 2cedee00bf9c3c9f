/*
 * Places one content entry of a record sheet by patient, visit, serial number, record type, date,
 * page and line. It also carries start page and start line numbers and a description string.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 护理记录单内容集
    /// </summary>
    public class IHDNurseRecordImageSheet
    {
        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }

        public int? nSerialNo { get; set; }

        public IHDEnumImageSheetClass? eNurseRecordType { get; set; }

        public DateTime? dtDate { get; set; }

        /// <summary>
        /// Page and line numbers are independent int? values; nothing keeps nLineNo at or after
        /// nStartLineNo, or pages within any range.
        /// </summary>
        public int? nPageNo { get; set; }

        public int? nLineNo { get; set; }

        public int? nStartLineNo { get; set; }

        public int? nStartPageNo { get; set; }

        public string strDescription { get; set; }
    }
}
