/*
 * A held inpatient prescription header with date and number, patient identity and charge type,
 * type, attribute, source and repetition, and cost and payments. It also names who ordered,
 * prescribed and entered it, with dispensary, status and queue id. Unlike IHDInHosPresc it owns no
 * list of lines; IHDInHosPrescItemTemp rows carry the same dtPrescDate and nPrescNo fields.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 住院病人处方暂存信息
    /// </summary>
    public class IHDInHosPrescTemp
    {
        public DateTime? dtPrescDate { get; set; }
        public int? nPrescNo { get; set; }
        public string strPatientId { get; set; }
        public string strName { get; set; }
        public string strNamePhonetic { get; set; }
        public string strIdentity { get; set; }
        public string strChargeType { get; set; }
        public string strUnitInContract { get; set; }
        public int? nPrescType { get; set; }
        public string strPrescAttr { get; set; }
        public int? nPrescSource { get; set; }
        public int? nRepetition { get; set; }
        public double? dCost { get; set; }
        public double? dPayMents { get; set; }
        public string strOrderedBy { get; set; }
        public string strPrescribedBy { get; set; }
        public string strEnteredBy { get; set; }
        public string strDispensaryCode { get; set; }
        public int? nStatus { get; set; }
        public string strQueueId { get; set; }
    }
}
