/*
 * An inpatient prescription header with dispensary, prescriber, date, type, source, repetition and
 * execution status. It owns its drug lines in clsListPrescItem, which starts as an empty list.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 住院处方（主记录及其明细）
    /// </summary>
    public class IHDInHosPresc
    {
        public string strDispensary { get; set; }
        public string strDispensaryName { get; set; }
        public string strMemo { get; set; }
        public string strOrderNo { get; set; }
        public string strPatientId { get; set; }
        public int? nVisitId { get; set; }
        public string strPrescAttr { get; set; }
        public DateTime? dtPrescDate { get; set; }
        public string strPrescNo { get; set; }
        public int? nPrescSource { get; set; }
        public int? nPrescType { get; set; }
        public string strPrescRibedByDept { get; set; }
        public string strPrescRibedByDoct { get; set; }
        public int? nRepetition { get; set; }
        public string strExecuteStatus { get; set; }
        /// <summary>
        /// Lines repeat strPrescNo; adding a line neither sets nor checks it against this header.
        /// </summary>
        public IHDInHosPrescItemList clsListPrescItem { get; set; } = new IHDInHosPrescItemList();
    }
}
