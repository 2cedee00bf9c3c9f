/*
 * Criteria for IHDNurseRecordImageSheet rows, using the same patient, visit, start page, record
 * type and date fields, plus lstPageNo, a list of page numbers.
 */
using System;
using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 护理记录单内容集查询条件
    /// </summary>
    public class IHDNurseRecordImageSheetQry
    {
        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }

        public int? nStartPageNo { get; set; }

        public IHDEnumImageSheetClass? eNurseRecordType { get; set; }

        public DateTime? dtDate { get; set; }

        /// <summary>
        /// Starts as an empty List&lt;int&gt;, so a new instance can take Add calls without first
        /// being assigned a list.
        /// </summary>
        public List<int> lstPageNo { get; set; } = new List<int>();
    }
}
